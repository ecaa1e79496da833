/*
 * Records one sale in a local SQLite database, then prints a receipt and sends texts about it.
 * print_insert reads the payment mode from the radio buttons and works out the next invoice
 * number. It then writes the bill row, the cart lines with their stock changes and the payment
 * rows, in that order, on one connection. last_insert_rowid carries the new bill id from the first
 * insert into the others. Form fields and static members of Class1 hold the sale between these
 * steps and tell the catch block what was written. Per-sale state is reset at the end, and
 * invoice_creation runs last.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using System.ServiceProcess;
using System.Timers;
using System.Windows.Forms;
using PointOfSales;
using PointOfSales.functions1;
using PointOfSales.Properties;
using System.Data.SQLite;
using System.Web;
using Newtonsoft.Json;
using Button = System.Windows.Forms.Button;
using System.Drawing.Printing;
using System.Configuration;

namespace PointOfSales
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Saves the current cart as one sale. It picks the next invoice number, writes the bill
        /// row, then one row per cart line with a stock decrement, then the payment rows. It prints
        /// only when the item and payment rows point back at the new bill id. Customer and manager
        /// texts follow, and the method ends by clearing per-sale state and calling
        /// invoice_creation.
        /// </summary>
        public void print_insert()
        {
            // Serialises calls on this form instance only. Monitor locks are re-entrant, so a
            // nested call on the same thread is not blocked.
            lock (this)
            {
                // Both counters start at 0. They are set only by reading bill_id back from the
                // last item row and from the last payment row. If a step is skipped, or throws
                // before its read-back, its counter stays 0. That blocks printing and makes the
                // catch block treat the sale as unfinished.
                int in_count = 0;
                // paying_count is set from whichever payment row is written last. In a split
                // payment it therefore follows the last filled split field in the order cash,
                // card, then the third field.
                int paying_count = 0;
                
                // Turned off before any work, so the sale cannot be started a second time from the
                // same button while it is being saved.
                printbuttons.Enabled = false;
                // Cleared on every call before the scan below, so an earlier sale's mode is never
                // reused. Whatever the scan finds is what the bill row, the payment rows and the
                // "MULTI" and "NC" checks all read.
                mode_of_payment = "";
                // Assigned only at the very end, after the connection block, where it is used for
                // the invoice_creation call.
                Functions r;

                // The panel that holds the payment radio buttons depends on flagSwiggy. If no
                // button is checked, mode_of_payment stays "" and the bill is saved with an empty
                // mop.
                if (flagSwiggy == 1)
                {
                    // OfType keeps only the RadioButton children and skips every other control on
                    // the panel. Controls lists direct children only, so a radio button placed
                    // inside a nested container on the panel is not scanned.
                    var groupBox1 = tableLayoutPanel9.Controls.OfType<RadioButton>();
                    foreach (RadioButton radioButton in groupBox1)
                    {
                        // There is no break, so if two buttons were checked, the later one in
                        // Controls order wins. The caption itself becomes the stored mode.
                        // Captions must therefore match the exact strings compared later, such as
                        // "MULTI" and "NC", including case.
                        if (radioButton.Checked)
                        {
                            mode_of_payment = radioButton.Text;
                        }
                    }
                }
                else
                {
                    // Any flagSwiggy value other than 1, including 0, reads the mode from this
                    // panel instead.
                    var groupBox1 = tableLayoutPanel4.Controls.OfType<RadioButton>();
                    foreach (RadioButton radioButton in groupBox1)
                    {
                        if (radioButton.Checked)
                        {
                            mode_of_payment = radioButton.Text;
                        }
                    }
                }

                // No transaction is opened, so each insert and stock update commits on its own. A
                // failure partway leaves the earlier rows in place, and the catch block is what
                // marks them.
                using (SQLiteConnection myconn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    // The try covers the inserts, the printing, the texting and the call to
                    // cleardata, so an exception from any of them runs the catch block. The catch
                    // block logs it and uses bill_id, in_count and paying_count to decide whether
                    // rows must be marked.
                    try
                    {
                        // Close on a connection that is not open does nothing, so this pair leaves
                        // the connection freshly opened before the invoice lookup.
                        myconn.Close();
                        myconn.Open();
                        // The current time is written as text in the current culture and parsed
                        // back with the same culture on the next line, so the round trip keeps the
                        // calendar date. Only fractions of a second are lost, which does not
                        // affect the day, month and year taken from it.
                        sDate = DateTime.Now.ToString();

                        datevalue = Convert.ToDateTime(sDate.ToString());
                        // Day and month are kept without zero padding. Example: the fifth day of
                        // the third month gives dy "5" and mn "3", not "05" and "03".
                        dy = datevalue.Day.ToString();
                        mn = datevalue.Month.ToString();
                        // Keeps the last two digits of the four-digit year.
                        year = datevalue.Year % 100;
                        // hh with tt gives a 12-hour clock with an AM/PM marker.
                        invs_time = DateTime.Now.ToString("hh:mm tt");
                        // Stored as yyyy-MM-dd text, which sorts in date order. The BETWEEN filter
                        // on invoice_date works only if Class1.fy_start and fy_end are in the same
                        // form.
                        invs_date = DateTime.Now.ToString("yyyy-MM-dd");
                        // Holds one of the two lookup statements below. The matching parameters
                        // are bound further down by testing the same flag a second time, so the
                        // two tests must stay in step.
                        string query;
                        // Numbering scope: with flag_santhe_enabled the sequence restarts every
                        // calendar day, otherwise it runs across the fy_start to fy_end range.
                        // Rows whose mop is CREDIT are left out when finding the highest number.
                        if (Class1.flag_santhe_enabled == 1)
                        {
                            // In per-day mode the match is an exact text comparison. Only rows
                            // whose invoice_date is stored in the same yyyy-MM-dd form as
                            // invs_date are counted.
                            query = "select max(in_no) from product_billdetail where mop!='CREDIT' AND invoice_date=@invoice_date";
                        }
                        else
                        {
                            query = "select max(in_no) from product_billdetail where mop!='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end";
                        }
                        // The command is built once and handed to a SQLiteDataAdapter, which runs
                        // it and loads its single result row into a DataTable.
                        using (SQLiteCommand myCommand = new SQLiteCommand(query, myconn))
                        {
                            if (Class1.flag_santhe_enabled == 1)
                            {
                                // invs_date is today's date as yyyy-MM-dd text. In this mode the
                                // count therefore starts again whenever that date text changes.
                                myCommand.Parameters.Add(new SQLiteParameter("@invoice_date", invs_date));
                            }
                            else
                            {
                                // BETWEEN includes both ends, so bills dated on fy_start or on
                                // fy_end are counted. Both values are passed as they are held in
                                // Class1, with no reformatting here.
                                myCommand.Parameters.Add(new SQLiteParameter("@fy_start", Class1.fy_start));
                                myCommand.Parameters.Add(new SQLiteParameter("@fy_end", Class1.fy_end));
                            }
                            DataTable max_in_no = new DataTable();
                            SQLiteDataAdapter da = new SQLiteDataAdapter(myCommand);
                            da.Fill(max_in_no);
                            // If this test ever failed, in_no and invs_nos would keep the values
                            // from the previous call, because they are fields and are only
                            // assigned inside this block.
                            if (max_in_no.Rows.Count > 0)
                            {
                                // Zeroed before the read, so a number left from an earlier call
                                // cannot leak into this one.
                                in_no = 0;
                                // MAX without GROUP BY always returns one row, holding NULL when
                                // nothing matches. ToString turns that NULL into "", so the first
                                // bill of a scope is numbered 1.
                                if (max_in_no.Rows[0][0].ToString() == "")
                                {
                                    in_no = 0;
                                }
                                else
                                {
                                    in_no = Convert.ToInt32(max_in_no.Rows[0][0]);
                                }


                                // A stored maximum of 0 is treated the same as an empty scope, and
                                // the count also starts at 1.
                                if (in_no == 0)
                                {
                                    in_no = 1;
                                    // Written out directly as the six-digit form of 1, the same
                                    // text the padding loop below would produce for in_no 1.
                                    string main = "000001";
                                    // The invoice number is the outlet_details value at
                                    // Rows[0][9], then Class1.fy, then the six-digit count.
                                    invs_nos = Class1.outlet_details.Rows[0][9].ToString() + Class1.fy + main;
                                }
                                else
                                {
                                    // Next number, left-padded with zeros to six digits. Example:
                                    // a max of 41 gives in_no 42, "42" has length 2, four zeros
                                    // are added and the invoice ends in "000042". From 1000000 on
                                    // no zeros are added and the count takes seven digits.
                                    in_no++;
                                    String reg = in_no.ToString();
                                    var rep = "";
                                    for (int i = reg.Length; i < 6; i++)
                                    {
                                        rep = (rep + "0");

                                    }

                                    // in_no is also saved in its own column as a number. The next
                                    // call can then take max(in_no) instead of parsing invoice_no,
                                    // whose leading part depends on the outlet value and
                                    // Class1.fy.
                                    invs_nos = Class1.outlet_details.Rows[0][9].ToString() + Class1.fy + rep + in_no;
                                }
                            }

                            // From this reopen onwards the connection stays open through every
                            // insert and every last_insert_rowid read. That is what lets each read
                            // return the row just written on this connection.
                            myconn.Close();
                            myconn.Open();
                            // Parameters are bound by name, so the order of the Add calls below
                            // need not follow the column list. Each @name in the values list does
                            // need one matching Add in whichever branches are taken.
                            using (SQLiteCommand cmd = new SQLiteCommand(@"INSERT INTO product_billdetail(bno,bill_date,bill_time,delivery_date,delivery_time,in_no, invoice_no, invoice_date, invoice_time, total_basic_price, disc_total_amt, basic_aft_disc, tax_aft_disc, disc_given_by, disc_given_to, total_amount,paid_amt, total_paid_amount, mop, final_mop, multi_paytm, multi_card, multi_cash, multi_phonepay, nc_cust_name, nc_cust_phone, nc_approved_by, picked_up_name, picked_up_id, status, branch, re_print, sync_status, user_id,cust_name,cust_phone) values(@bno,@bill_date,@bill_time,@delivery_date,@delivery_time,@in_no, @invoice_no, @invoice_date, @invoice_time, @total_basic_price, @disc_total_amt, @basic_aft_disc, @tax_aft_disc, @disc_given_by, @disc_given_to, @total_amount,@paid_amt, @total_paid_amount, @mop, @final_mop, @multi_paytm, @multi_card, @multi_cash, @multi_phonepay, @nc_cust_name, @nc_cust_phone, @nc_approved_by, @picked_up_name, @picked_up_id, @status, @branch, @re_print, @sync_status, @user_id,@cust_name,@cust_phone)", myconn))
                            {
                                // Advance orders store the order number, the booking moment as
                                // bill date and time, and the delivery slot. A normal sale puts
                                // "0" in all five fields. A delivery date that does not parse
                                // throws before the insert and ends in the catch block.
                                if (advancetypetrue == 1)
                                {

                                    // The order number, the delivery slot and, further down, the
                                    // customer fields all come from the advance-order controls, so
                                    // those must be filled before the save.
                                    cmd.Parameters.Add(new SQLiteParameter("@bno", advance_order_no.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@bill_date", invs_date));
                                    cmd.Parameters.Add(new SQLiteParameter("@bill_time", invs_time));
                                    // advance_order_date.Text is parsed in the current culture and
                                    // rewritten as yyyy-MM-dd, the same form used for
                                    // invoice_date.
                                    cmd.Parameters.Add(new SQLiteParameter("@delivery_date", Convert.ToDateTime(advance_order_date.Text).ToString("yyyy-MM-dd")));
                                    // Only the time of day is kept from dateTimePicker1. Example:
                                    // a picker showing half past five in the afternoon stores
                                    // "05:30 PM".
                                    cmd.Parameters.Add(new SQLiteParameter("@delivery_time", Convert.ToDateTime(dateTimePicker1.Text).ToString("hh:mm tt")));
                                }
                                else
                                {
                                    // These columns receive the text "0" rather than NULL. A
                                    // normal sale is told apart from an advance order by that
                                    // value in these columns.
                                    cmd.Parameters.Add(new SQLiteParameter("@bno", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@bill_date", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@bill_time", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@delivery_date", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@delivery_time", "0"));
                                }

                                // Stored as an integer, which is the value the max(in_no) lookup
                                // at the top of the method works on.
                                cmd.Parameters.Add(new SQLiteParameter("@in_no", in_no));

                                cmd.Parameters.Add(new SQLiteParameter("@invoice_no", invs_nos));
                                // invoice_date and invoice_time record the moment of saving. For
                                // advance orders, bill_date and bill_time hold these same two
                                // values.
                                cmd.Parameters.Add(new SQLiteParameter("@invoice_date", invs_date));
                                cmd.Parameters.Add(new SQLiteParameter("@invoice_time", invs_time));


                                // Amounts are passed as the text of the form's total controls, not
                                // as parsed numbers, so the bill row stores exactly what those
                                // controls show.
                                cmd.Parameters.Add(new SQLiteParameter("@total_basic_price", total_basic_sum.Text));
                                if (flagdiscount == 1)
                                {

                                    // The discounted figures come from the total_discount_*
                                    // controls, together with who gave and who received the
                                    // discount. The discounted total fills total_amount, paid_amt
                                    // and total_paid_amount alike.
                                    cmd.Parameters.Add(new SQLiteParameter("@disc_total_amt", total_discount_amount.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@basic_aft_disc", total_discount_taxable_amount.Text));

                                    cmd.Parameters.Add(new SQLiteParameter("@tax_aft_disc", total_discount_tax_amount.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@disc_given_by", disc_given_by.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@disc_given_to", disc_given_to.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@total_amount", total_discount_sales_amount.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@paid_amt", total_discount_sales_amount.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@total_paid_amount", total_discount_sales_amount.Text));
                                    // The session total is increased when the parameters are
                                    // bound, before the ExecuteNonQuery below runs.
                                    Class1.session_sales = Class1.session_sales + Convert.ToDouble(total_discount_sales_amount.Text);
                                }
                                else
                                {
                                    // Without a discount, the discount columns get "0" and
                                    // basic_aft_disc repeats total_basic_sum. The three amount
                                    // columns all take total_sales_amount_nodiscount.
                                    cmd.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@basic_aft_disc", total_basic_sum.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@tax_aft_disc", total_tax_amount.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@disc_given_by", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@disc_given_to", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@total_amount", total_sales_amount_nodiscount.Text));

                                    cmd.Parameters.Add(new SQLiteParameter("@paid_amt", total_sales_amount_nodiscount.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@total_paid_amount", total_sales_amount_nodiscount.Text));
                                    Class1.session_sales =(Class1.session_sales)+ Convert.ToDouble(total_sales_amount_nodiscount.Text);
                                }
                                // mop and final_mop both get the mode found by the radio scan,
                                // which is "" when no button was checked.
                                cmd.Parameters.Add(new SQLiteParameter("@mop", mode_of_payment));
                                cmd.Parameters.Add(new SQLiteParameter("@final_mop", mode_of_payment));
                                // The three split amounts are saved from their text boxes whatever
                                // the mode, so a single-payment bill also stores their current
                                // contents. multi_phonepay gets "0" in every case.
                                cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm.Text));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card.Text));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash.Text));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay"
                                    , "0"));
                                // NC details are kept only when the mode is exactly "NC"; every
                                // other mode stores "0".
                                if (mode_of_payment.ToString() == "NC")
                                {
                                    // For NC bills, the nc_cust_phone column is filled from
                                    // nc_type.Text.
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



                                // Advance orders are saved as pending and all other sales as
                                // closed.
                                if (advancetypetrue == 1)
                                {

                                    // This status applies to the bill row only. The item rows
                                    // written below are marked "closed" for advance orders as
                                    // well.
                                    cmd.Parameters.Add(new SQLiteParameter("@status", "pending"));

                                }
                                else
                                {

                                    cmd.Parameters.Add(new SQLiteParameter("@status", "closed"));
                                }
                                // Every new bill starts with sync_status "pending". The catch
                                // block writes the same value again when it marks a failed bill.
                                cmd.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                cmd.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));
                                if (flagSwiggy == 1)
                                {
                                    // re_print gets "1" in both branches; only the pick-up fields
                                    // depend on flagSwiggy.
                                    cmd.Parameters.Add(new SQLiteParameter("@re_print", "1"));
                                    // An empty pick-up name is stored as "0", while idtextBox.Text
                                    // is stored as typed, even when it is empty.
                                    if (nametextBox.Text == "")
                                    {
                                        cmd.Parameters.Add(new SQLiteParameter("@picked_up_name", "0"));
                                    }
                                    else
                                    {
                                        cmd.Parameters.Add(new SQLiteParameter("@picked_up_name", nametextBox.Text));
                                    }
                                    cmd.Parameters.Add(new SQLiteParameter("@picked_up_id", idtextBox.Text));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@re_print", "1"));
                                    cmd.Parameters.Add(new SQLiteParameter("@picked_up_name", "0"));
                                    cmd.Parameters.Add(new SQLiteParameter("@picked_up_id", "0"));
                                }
                                // cashierno decides whose id is saved with the bill. The payment
                                // rows below use the same rule for user_name.
                                if (cashierno == 1)
                                {
                                    // With cashierno 1 the bill carries Class1.user_id; with any
                                    // other value it carries getuserid.
                                    cmd.Parameters.Add(new SQLiteParameter("@user_id", Class1.user_id));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@user_id", getuserid));
                                }

                                // Advance orders take the customer from the advance fields. Other
                                // sales use c_name and c_phone, which are cleared after every
                                // sale.
                                if (advancetypetrue == 1)
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@cust_name", adnance_cust.Text));
                                    cmd.Parameters.Add(new SQLiteParameter("@cust_phone", advance_mobile.Text));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@cust_name", c_name));
                                    cmd.Parameters.Add(new SQLiteParameter("@cust_phone", c_phone));
                                }

                                int msg = 0;
                                // ExecuteNonQuery returns the number of rows changed, which is 1
                                // for this single-row insert. A SQLite error during the insert
                                // throws rather than returning 0.
                                msg = cmd.ExecuteNonQuery();

                                // record_inserted tells the catch block whether the bill row was
                                // written.
                                if (msg > 0)
                                {
                                    Class1.record_inserted = 1;
                                }
                                else
                                {
                                    Class1.record_inserted = 0;
                                }
                                // last_insert_rowid belongs to the connection, so it must run on
                                // myconn straight after this insert and before any other. The
                                // rowid becomes the bill id that every item and payment row
                                // carries.
                                cmd.CommandText = "select last_insert_rowid()";
                                // ExecuteScalar returns the rowid as a boxed Int64, so it is
                                // unboxed to long first and then cast to int for last_insert_id.
                                long LastRowID64 = (Int64)cmd.ExecuteScalar();
                                last_insert_id = (int)LastRowID64;

                                // Class1.bill_id is static, so the id stays visible outside this
                                // form until the reset at the end of the method sets it back to 0.
                                Class1.bill_id = last_insert_id;
                            }

                            // If no rowid came back, no items or payments are written and no
                            // exception is raised. in_count and paying_count stay 0, printing is
                            // skipped, and the texts and cleardata still run on the normal path.
                            if (Class1.bill_id != 0)
                            {
                                // One command object serves every cart line. Its text stays the
                                // item insert until the loop ends, and only then is it reused for
                                // the rowid reads.
                                using (SQLiteCommand cmd = new SQLiteCommand("insert into billed_product(cat_name, product_name, hsn_code, uom, basic_rate, tax_percentage, sgst_tax, sgst_base_tax_amt, cgst_tax, cgst_base_tax_amt, basic_price, pc_qty, quantity, price, disc_per, disc_amount, item_taxable_amt, sgst_tax_amount, cgst_tax_amount, item_tax_amt, total_price, bill_status, sd_status, bill_id, pr_id,sales_type,product_no)" +
                            "values(@cat_name,@product_name,@hsn_code,@uom,@basic_rate,@tax_percentage,@sgst_tax,@sgst_base_tax_amt,@cgst_tax,@cgst_base_tax_amt,@basic_price,@pc_qty,@quantity,@price,@disc_per,@disc_amount,@item_taxable_amt,@sgst_tax_amount,@cgst_tax_amount,@item_tax_amt,@total_price,@bill_status,@sd_status,@bill_id,@pr_id,@sales_type,@product_no)", myconn))


                                {


                                    // Each grid row becomes one billed_product row plus one stock
                                    // update. With an empty cart the loop does not run, and the
                                    // rowid read after it returns the bill row's id. in_count then
                                    // becomes the bill_id of whatever billed_product row has that
                                    // rowid, or 0 if none does.
                                    for (int j = 0; j < Cartdataview.Rows.Count; j++)
                                    {
                                        cmd.Parameters.Add(new SQLiteParameter("@cat_name", Cartdataview.Rows[j].Cells["pr_cat_id"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@product_name", Cartdataview.Rows[j].Cells["item"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@hsn_code", Cartdataview.Rows[j].Cells["pro_code"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@uom", Cartdataview.Rows[j].Cells["uom"].Value));
                                        // Cells are looked up by column name, so every name used
                                        // here must exist among Cartdataview's columns. Otherwise
                                        // the lookup throws and the catch block runs with the bill
                                        // row already written.
                                        cmd.Parameters.Add(new SQLiteParameter("@basic_rate", Cartdataview.Rows[j].Cells["Basc"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@tax_percentage", Cartdataview.Rows[j].Cells["tax_percentage"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@sgst_tax", Cartdataview.Rows[j].Cells["sgst_tax_perce"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", Cartdataview.Rows[j].Cells["sgst_amount"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@cgst_tax", Cartdataview.Rows[j].Cells["cgst_percent"].Value));
                                        cmd.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", Cartdataview.Rows[j].Cells["cgst_amount"].Value));

                                        cmd.Parameters.Add(new SQLiteParameter("@basic_price", Cartdataview.Rows[j].Cells["price"].Value));

                                        // pc_qty is "1" for every line; the amount actually sold
                                        // goes into quantity.
                                        cmd.Parameters.Add(new SQLiteParameter("@pc_qty", "1"));
                                        cmd.Parameters.Add(new SQLiteParameter("@quantity", Cartdataview.Rows[j].Cells["quantity"].Value));
                                        // The quantity cell is read as a double, so a non-numeric
                                        // value throws.
                                        double r_cnvt = Convert.ToDouble(Cartdataview.Rows[j].Cells["quantity"].Value);
                                        // A quantity with a fraction flags the bill for the
                                        // manager text further down. Example: 1.5 % 1 is 0.5, so
                                        // admin_sms becomes 1, while 2 % 1 is 0 and leaves it as
                                        // it was.
                                        if (r_cnvt % 1 == 0)
                                        {

                                        }
                                        else
                                        {
                                            admin_sms = 1;
                                        }

                                        if (flagdiscount == 1)
                                        {
                                            // price takes basic_sum in both branches. The discount
                                            // branch reads the disc_* cells for the taxable
                                            // amount, the taxes and the line total, and the other
                                            // branch reads the plain sums.
                                            cmd.Parameters.Add(new SQLiteParameter("@price", Cartdataview.Rows[j].Cells["basic_sum"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@disc_per", Cartdataview.Rows[j].Cells["disc_per"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@disc_amount", Cartdataview.Rows[j].Cells["disc_amt"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@item_taxable_amt", Cartdataview.Rows[j].Cells["disc_taxable"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", Cartdataview.Rows[j].Cells["disc_sgst_amt"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", Cartdataview.Rows[j].Cells["disc_cgst_amt"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@item_tax_amt", Cartdataview.Rows[j].Cells["disc_tax_amt"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@total_price", Cartdataview.Rows[j].Cells["disc_total_sales_amt"].Value));
                                        }
                                        else
                                        {
                                            cmd.Parameters.Add(new SQLiteParameter("@price", Cartdataview.Rows[j].Cells["basic_sum"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@disc_per", "0"));
                                            cmd.Parameters.Add(new SQLiteParameter("@disc_amount", "0"));
                                            cmd.Parameters.Add(new SQLiteParameter("@item_taxable_amt", Cartdataview.Rows[j].Cells["basic_sum"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", Cartdataview.Rows[j].Cells["sgst_sum"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", Cartdataview.Rows[j].Cells["cgst_sum"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@item_tax_amt", Cartdataview.Rows[j].Cells["tax_sum"].Value));
                                            cmd.Parameters.Add(new SQLiteParameter("@total_price", Cartdataview.Rows[j].Cells["total_sales_amount"].Value));
                                        }

                                        // Lines are saved as "closed" and "running" whatever the
                                        // bill status. An advance order's lines are therefore
                                        // "closed" while its bill row is "pending".
                                        cmd.Parameters.Add(new SQLiteParameter("@bill_status", "closed"));
                                        cmd.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                                        // Links the line to the bill row just written. This is the
                                        // value read back into in_count after the loop.
                                        cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd.Parameters.Add(new SQLiteParameter("@pr_id", Cartdataview.Rows[j].Cells["itemid"].Value));
                                        // Lines typed "free" and lines typed "paid" are both
                                        // stored as "paid"; any other type value is stored
                                        // unchanged. A null type cell throws here.
                                        if (Cartdataview.Rows[j].Cells["type"].Value.ToString() != "free" && Cartdataview.Rows[j].Cells["type"].Value.ToString() != "paid")
                                        {
                                            // Any type other than "free" or "paid" is passed
                                            // through as the cell's own object value.
                                            cmd.Parameters.Add(new SQLiteParameter("@sales_type", Cartdataview.Rows[j].Cells["type"].Value));
                                        }
                                        else
                                        {
                                            cmd.Parameters.Add(new SQLiteParameter("@sales_type", "paid"));
                                        }
                                        // product_no is copied from the grid unchanged.
                                        cmd.Parameters.Add(new SQLiteParameter("@product_no", Cartdataview.Rows[j].Cells["product_no"].Value));
                                        int rows_inserted = 0;
                                        // As with the bill insert, a line that cannot be written
                                        // throws, so rows_inserted is 1 when the insert succeeds.
                                        rows_inserted = cmd.ExecuteNonQuery();

                                        // record_inserted2 is set once any item row goes in.
                                        // Together with record_inserted and record_inserted1 it
                                        // tells the catch block which tables received rows.
                                        if (rows_inserted > 0)
                                        {
                                            Class1.record_inserted2 = 1;
                                        }
                                        else
                                        {
                                        }
                                        // Reset for every line, so stock figures never carry over
                                        // from one product to the next.
                                        double prodstock = 0;
                                        double new_stock = 0;
                                        int prods = 0;
                                        // A new command is made for each line's stock read, and
                                        // another for its update, all on myconn. Without a
                                        // transaction, each update commits at once, just like the
                                        // inserts.
                                        SQLiteCommand stock_select_cmd = myconn.CreateCommand();
                                        stock_select_cmd.CommandType = CommandType.Text;
                                        stock_select_cmd.CommandText = @"select product_stock,sales_count from product where pr_id = @pr_id";
                                        // Bound to the grid's itemid, the same value stored as
                                        // pr_id on the line just inserted.
                                        stock_select_cmd.Parameters.Add(new SQLiteParameter("@pr_id", Cartdataview.Rows[j].Cells["itemid"].Value));
                                        // Executing the SELECT here yields no rows to the code.
                                        // The adapter's Fill below runs the same command again,
                                        // and that is what loads the product row.
                                        stock_select_cmd.ExecuteNonQuery();
                                        DataTable stock_row = new DataTable();
                                        SQLiteDataAdapter da1 = new SQLiteDataAdapter(stock_select_cmd);
                                        da1.Fill(stock_row);
                                        // Only the first row returned is used if more than one
                                        // product shares the pr_id.
                                        if (stock_row.Rows.Count != 0)
                                        {
                                            // sales_count rises by one per cart line, whatever the
                                            // quantity, while stock drops by the quantity.
                                            // Example: stock 10, sales_count 4 and quantity 2.5
                                            // give stock 7.5 and sales_count 5. Stock is not
                                            // compared with zero, so it can go negative. If no
                                            // product row matches, the line is billed with no
                                            // stock change.
                                            prods = Convert.ToInt32(stock_row.Rows[0][1]) + 1;
                                            prodstock = Convert.ToDouble(stock_row.Rows[0][0]);
                                            // The quantity cell is converted again here, so the
                                            // figure subtracted is the same one used for the
                                            // fraction check above.
                                            new_stock = prodstock - Convert.ToDouble(Cartdataview.Rows[j].Cells["quantity"].Value);


                                            SQLiteCommand stock_update_cmd = myconn.CreateCommand();
                                            stock_update_cmd.CommandType = CommandType.Text;
                                            // new_stock and prods are written into the statement
                                            // as quoted text made by ToString, while pr_id is
                                            // bound as a parameter.
                                            stock_update_cmd.CommandText = @"update product set product_stock ='" + new_stock.ToString() + "',sales_count='" + prods.ToString() + "' where pr_id = @pr_id";
                                            stock_update_cmd.Parameters.Add(new SQLiteParameter("@pr_id", Cartdataview.Rows[j].Cells["itemid"].Value));
                                            // The update's row count is not read; the line is
                                            // already billed whether or not a product row changed.
                                            stock_update_cmd.ExecuteNonQuery();
                                        }
                                    }

                                    // UPDATE statements do not change last_insert_rowid, so this
                                    // is the rowid of the last billed_product row inserted in the
                                    // loop. Its bill_id goes into in_count and is compared with
                                    // Class1.bill_id before printing.
                                    cmd.CommandText = "select last_insert_rowid()";
                                    Int64 LastRowID641 = (Int64)cmd.ExecuteScalar();
                                    last_insert_id = (int)LastRowID641;

                                    // The rowid is joined into the SQL text as a number. The
                                    // bill_id stored on that row is read back rather than reusing
                                    // Class1.bill_id, so the print check compares what was
                                    // actually saved.
                                    cmd.CommandText = "SELECT bill_id FROM billed_product WHERE rowid=" + last_insert_id.ToString();
                                    object da4 = cmd.ExecuteScalar();

                                    // Convert.ToInt32 turns a null result into 0, and
                                    // ExecuteScalar returns null when no row has that rowid.
                                    // in_count is therefore non-zero only if the row exists.
                                    in_count = Convert.ToInt32(da4);
                                    // Clears the parameters the loop added, before the command is
                                    // disposed.
                                    cmd.Parameters.Clear();
                                }
                                // The comparison is exact and case-sensitive. Any other mode,
                                // including "", takes the single-payment branch.
                                if (mode_of_payment == "MULTI")
                                {

                                    // One payments_details row is written per non-empty split
                                    // field, and a field holding "0" still counts as filled. If
                                    // all three fields are empty, no payment row is written,
                                    // paying_count stays 0 and no receipt prints.
                                    if (multi_cash.Text != "")
                                    {
                                        // The three split blocks repeat the same insert and
                                        // read-back. They differ only in the payment_types text
                                        // and the text box they read.
                                        const string query1 = @"insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount)";
                                        using (SQLiteCommand cmd = new SQLiteCommand(query1, myconn))
                                        {


                                            cmd.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                            cmd.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                            // The split amount is stored as typed. Nothing here
                                            // checks that the split amounts add up to the bill
                                            // total.
                                            cmd.Parameters.Add(new SQLiteParameter("@multi_payment", multi_cash.Text));
                                            cmd.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                            // Class1.bill_id links each payment row to the bill,
                                            // and the read-back below then confirms the row
                                            // carries it.
                                            cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                            if (cashierno == 1)
                                            {
                                                cmd.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                            }
                                            else
                                            {
                                                cmd.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                            }
                                            cmd.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                            // Split rows carry paid_amount "1". The single-payment
                                            // insert further down leaves that column out.
                                            cmd.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                            int mesg = 0;
                                            mesg = cmd.ExecuteNonQuery();

                                            // record_inserted1 is overwritten by each split row,
                                            // so after the last block it reflects only the last
                                            // payment row written.
                                            if (mesg > 0)
                                            {
                                                Class1.record_inserted1 = 1;
                                            }
                                            else
                                            {
                                                Class1.record_inserted1 = 0;
                                            }
                                            cmd.CommandText = "select last_insert_rowid()";
                                            Int64 LastRowID6 = (Int64)cmd.ExecuteScalar();
                                            last_insert_id = (int)LastRowID6;
                                            // A rowid of 0 skips the read-back, which leaves
                                            // paying_count at the value set by an earlier split
                                            // block, or at 0.
                                            if (last_insert_id != 0)
                                            {

                                                cmd.CommandText = "SELECT bill_id FROM payments_details WHERE rowid=" + last_insert_id.ToString();
                                                object da4 = cmd.ExecuteScalar();
                                                // paying_count ends up as the bill_id of the last
                                                // payment row written. With several split rows, only
                                                // the last one is checked before printing.
                                                paying_count = Convert.ToInt32(da4);
                                            }



                                        }
                                    }
                                    // The card split runs whether or not a cash row was written;
                                    // each split field is tested on its own.
                                    if (multi_card.Text != "")
                                    {
                                        const string query1 = @"insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount)";
                                        using (SQLiteCommand cmd = new SQLiteCommand(query1, myconn))
                                        {


                                            cmd.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                            cmd.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                            cmd.Parameters.Add(new SQLiteParameter("@multi_payment", multi_card.Text));
                                            cmd.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                            cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                            if (cashierno == 1)
                                            {
                                                cmd.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                            }
                                            else
                                            {
                                                cmd.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                            }
                                            // These Add calls are in a different order from the
                                            // cash block. That changes nothing, because binding is
                                            // by name.
                                            cmd.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                            cmd.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                            int mesg = 0;
                                            mesg = cmd.ExecuteNonQuery();

                                            if (mesg > 0)
                                            {
                                                Class1.record_inserted1 = 1;
                                            }
                                            else
                                            {
                                                Class1.record_inserted1 = 0;
                                            }
                                            cmd.CommandText = "select last_insert_rowid()";
                                            Int64 LastRowID6 = (Int64)cmd.ExecuteScalar();
                                            last_insert_id = (int)LastRowID6;
                                            if (last_insert_id != 0)
                                            {

                                                cmd.CommandText = "SELECT bill_id FROM payments_details WHERE rowid=" + last_insert_id.ToString();
                                                object da4 = cmd.ExecuteScalar();
                                                paying_count = Convert.ToInt32(da4);
                                            }

                                        }
                                    }

                                    // The third split field is written last. When it is filled,
                                    // its bill_id is the one paying_count ends with.
                                    if (multi_paytm.Text != "")
                                    {
                                        const string query1 = @"insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount)";
                                        using (SQLiteCommand cmd = new SQLiteCommand(query1, myconn))
                                        {


                                            cmd.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                            cmd.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                            cmd.Parameters.Add(new SQLiteParameter("@multi_payment", multi_paytm.Text));
                                            cmd.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                            cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                            if (cashierno == 1)
                                            {
                                                cmd.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                            }
                                            else
                                            {
                                                cmd.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                            }
                                            cmd.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                            cmd.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                            int mesg = 0;
                                            mesg = cmd.ExecuteNonQuery();

                                            if (mesg > 0)
                                            {
                                                Class1.record_inserted1 = 1;
                                            }
                                            else
                                            {
                                                Class1.record_inserted1 = 0;
                                            }
                                            cmd.CommandText = "select last_insert_rowid()";
                                            Int64 LastRowID6 = (Int64)cmd.ExecuteScalar();
                                            last_insert_id = (int)LastRowID6;
                                            if (last_insert_id != 0)
                                            {

                                                cmd.CommandText = "SELECT bill_id FROM payments_details WHERE rowid=" + last_insert_id.ToString();
                                                object da4 = cmd.ExecuteScalar();
                                                paying_count = Convert.ToInt32(da4);
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // A single payment records the whole bill total under the
                                    // chosen mode, using the discounted total when flagdiscount is
                                    // 1.
                                    const string query1 = @"insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status)";
                                    // Written for every mode other than "MULTI". A sale with no
                                    // mode checked still gets one payment row, with an empty
                                    // payment type.
                                    using (SQLiteCommand cmd = new SQLiteCommand(query1, myconn))
                                    {


                                        // payment_date uses invs_date, so payment and bill rows
                                        // share the same date text.
                                        cmd.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                        cmd.Parameters.Add(new SQLiteParameter("@payment_types", mode_of_payment));
                                        if (flagdiscount == 1)
                                        {
                                            // The same total as the bill row's total_amount,
                                            // chosen by the same flagdiscount test.
                                            cmd.Parameters.Add(new SQLiteParameter("@multi_payment", total_discount_sales_amount.Text));
                                        }
                                        else
                                        {
                                            cmd.Parameters.Add(new SQLiteParameter("@multi_payment", total_sales_amount_nodiscount.Text));
                                        }

                                        cmd.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                        cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        if (cashierno == 1)
                                        {
                                            cmd.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                        }
                                        else
                                        {
                                            cmd.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                        }
                                        // Payment rows start as "pending" on every path, split or
                                        // single.
                                        cmd.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                        int mesg = 0;
                                        mesg = cmd.ExecuteNonQuery();

                                        if (mesg > 0)
                                        {
                                            Class1.record_inserted1 = 1;
                                        }
                                        else
                                        {
                                            Class1.record_inserted1 = 0;
                                        }
                                        cmd.CommandText = "select last_insert_rowid()";
                                        Int64 LastRowID6 = (Int64)cmd.ExecuteScalar();
                                        last_insert_id = (int)LastRowID6;

                                        cmd.CommandText = "SELECT bill_id FROM payments_details WHERE rowid=" + last_insert_id.ToString();
                                        object da4 = cmd.ExecuteScalar();
                                        // If no payments_details row has that rowid, ExecuteScalar
                                        // gives null and Convert.ToInt32 turns it into 0, so
                                        // paying_count stays 0 and printing is skipped.
                                        paying_count = Convert.ToInt32(da4);
                                    }
                                }


                            }

                        }
                        // An empty Class1.DefaultPrinter skips only the receipt. The texts and the
                        // reset that follow still run.
                        if (Class1.DefaultPrinter != "")
                        {
                            // Printing needs the bill row, the last item row and the last payment
                            // row to carry the same bill id. Otherwise the sale stays saved but no
                            // receipt is printed.
                            if (Class1.bill_id != 0 && Class1.bill_id == in_count && Class1.bill_id == paying_count)
                            {
                                // Taken together, these branches print whenever receipt_print is
                                // 1. With receipt_print 0 they print only when the order is not a
                                // social order. Example: IsSocial_order 1 with receipt_print 0
                                // prints nothing.
                                if (Class1.IsSocial_order == 1 && Class1.receipt_print == 1)
                                {
                                    // A new CReceipt is made for each print, and setting_list is
                                    // assigned before print_call is invoked.
                                    CReceipt cr = new CReceipt();
                                    // Receipt settings reach CReceipt as a JSON string built from
                                    // sett.
                                    cr.setting_list = JsonConvert.SerializeObject(sett);
                                    // print_call runs inside the outer try. If it throws, the
                                    // catch block finds bill_id, in_count and paying_count all
                                    // non-zero, because printing needs all three to match. So it
                                    // logs the error and resets state but leaves the saved rows
                                    // unchanged.
                                    cr.print_call();
                                }
                                else if ((Class1.IsSocial_order != 1 && Class1.receipt_print == 0) || Class1.receipt_print == 1)
                                {
                                    CReceipt cr = new CReceipt();
                                    cr.setting_list = JsonConvert.SerializeObject(sett);
                                    cr.print_call();
                                }
                            }
                        }
                        else
                        {
                            // Reached only when no default printer is set. The sale is already
                            // saved, and only the receipt is skipped.
                            if(Class1.DefaultPrinter == "")
                            {
                                // MessageBox.Show waits until the message is closed. After that,
                                // the texts and the per-sale reset still run.
                                System.Windows.Forms.MessageBox.Show("Counld Not Find Default Printer...!!");
                            }
                        }


                        // Texts go out only when category_section is non-zero and a network
                        // interface is up. Without a network they are skipped silently, and the
                        // bill is already saved by this point.
                        if (Class1.category_section != 0)
                        {
                            // GetIsNetworkAvailable only reports whether some network interface is
                            // up. It does not test whether the text gateway can be reached, so
                            // failed requests are left to the catch blocks below.
                            if (NetworkInterface.GetIsNetworkAvailable())
                            {
                                // The advance-order text goes to advance_mobile.Text, while
                                // counter sales get the loyalty text further down instead.
                                if (advancetypetrue == 1)
                                {
                                    try
                                    {

                                        using (WebClient client = new WebClient())
                                        {
                                            // Starts empty and is set from one of the two outlet
                                            // columns on every path through the test below.
                                            String outletnumber = "";
                                            // The outlet phone comes from column 3 unless it holds
                                            // "0" or nothing, in which case column 2 is used.
                                            if (Class1.outlet_details.Rows[0][3].ToString() != "0" && Class1.outlet_details.Rows[0][3].ToString() != "")
                                            {
                                                outletnumber = Class1.outlet_details.Rows[0][3].ToString();
                                            }
                                            else
                                            {
                                                outletnumber = Class1.outlet_details.Rows[0][2].ToString();
                                            }

                                            // The delivery date appears in the text exactly as
                                            // shown in advance_order_date, not in the yyyy-MM-dd
                                            // form saved in the bill row.
                                            String messageto_cust = "Dear " + adnance_cust.Text + ", your order no " + advance_order_no.Text + " and the delivery is on " + advance_order_date.Text + " " + "." + " We thank you for your order." + " " + Class1.branch_title + " " + Class1.branch_location + ". Ph: " + outletnumber;
                                            // Encoding with ISO-8859-1 turns any character outside
                                            // that set into '?' before percent-encoding. Customer
                                            // names in other scripts therefore arrive as question
                                            // marks.
                                            string finalurl_cus = Class1.counter_advanceOrder_cust_sms_link +
                                                                  "&to=" + advance_mobile.Text +
                                                                  "&message=" + HttpUtility.UrlEncode(messageto_cust, System.Text.Encoding.GetEncoding("ISO-8859-1"));

                                            // Gateway errors and unreadable replies are swallowed
                                            // here, so a failed text does not reach the outer
                                            // catch and its error handling.
                                            try
                                            {
                                                using (WebClient cl = new WebClient())
                                                {

                                                    // DownloadString sends a GET and waits for the whole
                                                    // reply, so print_insert does not continue until the
                                                    // gateway answers or the request fails.
                                                    string responcecust = cl.DownloadString(finalurl_cus);

                                                    // to deserialize the responsecustomer json object to its respective type

                                                    RootObject kc = JsonConvert.DeserializeObject<RootObject>(responcecust);
                                                    // A reply that deserializes to null makes kc.Status
                                                    // throw, and the catch just below absorbs that as
                                                    // well.
                                                    int customerresponcestatus = kc.Status;

                                                    if (customerresponcestatus == 3)
                                                    {
                                                    }

                                                    else
                                                    {

                                                    }
                                                }
                                            }
                                            catch (Exception ex0)
                                            {
                                            }
                                        }

                                    }
                                    catch (System.Web.HttpException h)
                                    {
                                        if (h.ToString() != null)
                                        {
                                        }
                                        else
                                        {
                                        }
                                    }
                                    catch (PingException ex)
                                    {
                                    }
                                }


                            }

                            if (NetworkInterface.GetIsNetworkAvailable())
                            {
                                // flagSwiggy bills skip the loyalty text. The manager text further
                                // down sits outside this test and does not depend on it.
                                if (!(flagSwiggy == 1))
                                {
                                    // The loyalty text goes only to counter sales where flagSwiggy
                                    // is not 1 and cust_det is 3. It is addressed to c_phone after
                                    // trimming.
                                    if (Class1.cust_det == 3)
                                    {
                                        if (NetworkInterface.GetIsNetworkAvailable())
                                        {
                                            try
                                            {

                                                using (WebClient client = new WebClient())
                                                {
                                                    // TLS 1.2 is not enabled by default under .NET
                                                    // Framework 4.5.2. This setting is process-wide and
                                                    // stays in force for every later request the program
                                                    // makes.
                                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                                                    client.Headers.Add("user-agent", "Only a test!");

                                                    link = "http://short.example/reg/#mobile#";


                                                    String messageto_cust = "Thank you for shopping at Rallarix. We welcome you to our Rallarix family by enrolling you to our loyalty program. Kindly click on the link below and complete your profile to get all the updates " + link + ".";
                                                    // c_phone is trimmed, so spaces around the stored
                                                    // number do not end up in the to parameter of the
                                                    // request.
                                                    string finalurl_cus = Class1.counterbill_cust_sms_link +
                                                                          "&to=" + c_phone.ToString().Trim() +
                                                                          "&message=" + HttpUtility.UrlEncode(messageto_cust, System.Text.Encoding.GetEncoding("ISO-8859-1"));

                                                    try
                                                    {
                                                        using (WebClient cl = new WebClient())
                                                        {

                                                            // The same blocking request and reply handling as
                                                            // the advance-order text above.
                                                            string responcecust = cl.DownloadString(finalurl_cus);

                                                            // to deserialize the responsecustomer json object to its respective type

                                                            RootObject kc = JsonConvert.DeserializeObject<RootObject>(responcecust);
                                                            int customerresponcestatus = kc.Status;

                                                            if (customerresponcestatus == 3)
                                                            {
                                                            }

                                                            else
                                                            {

                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex0)
                                                    {
                                                    }
                                                }

                                            }
                                            catch (System.Web.HttpException h)
                                            {
                                                if (h.ToString() != null)
                                                {

                                                }
                                                else
                                                {

                                                }
                                            }
                                            catch (PingException ex)
                                            {
                                                ;
                                            }
                                        }
                                    }
                                }
                                // for sending admin sms qty decimal
                                if (admin_sms == 1)
                                {
                                    // The manager text needs a configured number; an empty value
                                    // or "0" turns it off.
                                    if (Class1.qty_decimal_intimation_num.ToString() != "" && Class1.qty_decimal_intimation_num.ToString() != "0")
                                    {
                                        // This block is reached only when category_section is
                                        // non-zero, the network check above passed, admin_sms is 1
                                        // and the configured number is usable. In every other case
                                        // admin_sms stays 1 and carries into later calls.
                                        if (NetworkInterface.GetIsNetworkAvailable())
                                        {
                                            try
                                            {

                                                using (WebClient client = new WebClient())
                                                {
                                                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                                                    client.Headers.Add("user-agent", "Only a test!");

                                                    // The text names the invoice by invs_nos and the
                                                    // branch by Class1.branch_title. It does not list
                                                    // the products or quantities involved.
                                                    String messageto_cust = "Invoice No: " + invs_nos + " " + Class1.branch_title + " - QTY SOLD IN DECIMAL.";
                                                    string finalurl_cus = Class1.qty_decimal_intimation_link +
                                                                          "&to=" + Class1.qty_decimal_intimation_num.ToString() +
                                                                          "&message=" + HttpUtility.UrlEncode(messageto_cust, System.Text.Encoding.GetEncoding("ISO-8859-1"));

                                                    try
                                                    {
                                                        using (WebClient cl = new WebClient())
                                                        {

                                                            string responcecust = cl.DownloadString(finalurl_cus);

                                                            // to deserialize the responsecustomer json object to its respective type

                                                            RootObject kc = JsonConvert.DeserializeObject<RootObject>(responcecust);
                                                            int customerresponcestatus = kc.Status;

                                                            if (customerresponcestatus == 3)
                                                            {
                                                            }

                                                            else
                                                            {

                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex0)
                                                    {
                                                    }
                                                }

                                            }
                                            catch (System.Web.HttpException h)
                                            {
                                                if (h.ToString() != null)
                                                {

                                                }
                                                else
                                                {

                                                }
                                            }
                                            catch (PingException ex)
                                            {
                                                ;
                                            }
                                        }
                                        // Cleared here once the number check passes, whether or
                                        // not the text was delivered.
                                        admin_sms = 0;
                                    }
                                }
                            }
                        }

                        // Also cleared in the catch block and after it, so the next sale starts as
                        // a normal sale.
                        advancetypetrue = 0;
                        // cleardata runs here on the saved path. The catch block calls it again on
                        // the failed path, including when cleardata itself was what threw.
                        cleardata();
                        
                    }
                    catch (Exception ex)
                    {
                        // The log file sits next to the executable. Each entry holds the
                        // exception, the local time and the machine name.
                        string filepath = Application.StartupPath + "/ErrorLog.txt";
                        // File.Exists picks between creating the log and appending to it, so each
                        // failure adds one line to the same file.
                        if (!File.Exists(filepath))
                        {
                            // Create a file to write to.
                            using (StreamWriter sw = File.CreateText(filepath))
                            {
                                sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                            }
                        }
                        else
                        {
                            using (StreamWriter sw = File.AppendText(filepath))
                            {
                                sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                            }
                        }

                        // A zero in bill_id, in_count or paying_count means the bill, its items or
                        // its payment never linked up, so the partly written rows are marked
                        // below. When all three are set, the sale was saved and only the log entry
                        // is kept.
                        if (Class1.bill_id != 0 && in_count != 0 && paying_count != 0)
                        {

                        }
                        else
                        {
                           

                                // verification
                                System.Windows.Forms.MessageBox.Show("Internal Error!!!! Please Re-generate the bill.");
                            
                            // The bill id to clean up is the one this call saved. If none was saved,
                            // it is read from the payments_details row at the connection's last
                            // inserted rowid. bill_id_det keeps its preset value when no such row exists.
                            SQLiteCommand cleanup_cmd = myconn.CreateCommand();
                            // The command is made on myconn, so last_insert_rowid reports the last
                            // row inserted on this connection before the failure.
                            cleanup_cmd.CommandType = CommandType.Text;
                            cleanup_cmd.CommandText = @"select last_insert_rowid()";
                            // After a failure this rowid belongs to whichever table this
                            // connection inserted into last. The payments_details lookup below may
                            // therefore find no row, in which case da4 is null.
                            Int64 LastRowID64 = (Int64)cleanup_cmd.ExecuteScalar();
                            last_insert_id = (int)LastRowID64;

                            // The rowid is joined into the SQL text as a number, as in the
                            // read-backs above.
                            cleanup_cmd.CommandText = "SELECT bill_id FROM payments_details WHERE rowid=" + last_insert_id.ToString();
                            object da4 = cleanup_cmd.ExecuteScalar();
                            int bill_id_det = Class1.bill_id != 0 ? Class1.bill_id : 48;
                            // The value read from payments_details is used only when this call
                            // produced no bill id of its own.
                            if (Class1.bill_id == 0 && da4 != null && da4 != DBNull.Value)
                            {
                                bill_id_det = Convert.ToInt32(da4);
                            }
                            // When bill, items and payment were all written, the payment rows also
                            // get payment_date '0'. When only the bill row went in, just its
                            // invoice fields are cleared.
                            if (Class1.record_inserted2 == 1 && Class1.record_inserted == 1 && Class1.record_inserted1 == 1)
                            {
                                cleanup_cmd.CommandType = CommandType.Text;
                                // This bill's payment rows get payment_date '0' and stay
                                // "pending".
                                cleanup_cmd.CommandText = @"UPDATE payments_details SET payment_date='0',payment_status='pending' where bill_id=" + bill_id_det.ToString();
                                cleanup_cmd.ExecuteNonQuery();

                                cleanup_cmd.CommandType = CommandType.Text;
                                // Setting in_no, invoice_no and invoice_date to '0' takes this
                                // bill out of the max(in_no) lookup at the top of the method. The
                                // next sale can therefore take the same invoice number again.
                                cleanup_cmd.CommandText = @"UPDATE product_billdetail SET in_no='0', invoice_no='0',invoice_date='0',sync_status='pending' where bill_id=" + bill_id_det.ToString();
                                cleanup_cmd.ExecuteNonQuery();
                            }
                            else if (Class1.record_inserted == 1)
                            {
                                // Here the bill row was written, but the item and payment flags
                                // are not both set. Only its invoice fields are cleared, and any
                                // item or payment rows are left unchanged.
                                cleanup_cmd.CommandType = CommandType.Text;
                                cleanup_cmd.CommandText = @"UPDATE product_billdetail SET in_no='0', invoice_no='0',invoice_date='0',sync_status='pending' where bill_id=" + bill_id_det.ToString();
                                cleanup_cmd.ExecuteNonQuery();
                            }
                        }
                        // The same resets the saved path ends with, so the next sale starts as a
                        // normal sale either way.
                        advancetypetrue = 0;
                        cleardata();
                        // collect_garbage and FlushMemory run only on this failed path.
                        collect_garbage();
                        FlushMemory();
                    }
                    // Closes the connection on both paths; the using block disposes it straight
                    // after.
                    myconn.Close();
                    // Placed after the try and catch, so this reset holds whichever path was
                    // taken.
                    advancetypetrue = 0;
                }
                // Per-sale state is reset after both the saved path and the failed path, so the
                // next sale starts with no customer and bill id 0.
                c_name = "";
                    c_phone = "";
                // The three record flags go back to 0, so the next call's catch block sees only
                // what that call wrote.
                Class1.record_inserted = 0;
                Class1.record_inserted1 = 0;
                Class1.record_inserted2 = 0;
                // A bill_id of 0 is the starting state that the next call's print check and catch
                // block rely on.
                Class1.bill_id = 0;

                paying_count = 0;
                in_count = 0;

                in_count = 0;
                // invoice_creation runs while the lock is still held, after every call that
                // reaches this point, whether the sale was saved or its rows were marked.
                r = new Functions();
                r.invoice_creation();
            }
        }
    }
}
