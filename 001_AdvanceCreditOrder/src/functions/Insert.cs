/*
 * Saves an advance order as a bill in the local SQLite database, reading every value from the open
 * main form. It writes one header row to product_billdetail, takes that row's id from
 * last_insert_rowid(), and uses it as bill_id for one billed_product row per grid row. It then
 * writes payment rows to payments_details when the advance is non-zero. The static flags
 * Class1.record_inserted, record_inserted1 and record_inserted2 record how far the inserts got.
 * They decide whether a customer message is sent through the configured link, and, in the catch
 * block, whether the error is logged and a partly written header row is marked closed. All
 * statements share one connection, and each step depends on the id produced by the step before it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using Newtonsoft.Json;
using System.Web;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Inherits from MainForm, so mode_of_payment, IsHttperror, last_insert_id, BillNoGen,
    /// clearTab1 and CRBillNoGen are this instance's own inherited members. Every control value,
    /// however, is read through frm, the form that is actually open.
    /// </summary>
    class Insert :MainForm
    {
        /// <summary>
        /// Looked up by name in Application.OpenForms when this object is created. If no form named
        /// "MainForm" is open, the indexer yields null, frm stays null, and the first frm access in
        /// insert throws before the try block is reached.
        /// </summary>
        MainForm frm = (MainForm)Application.OpenForms["MainForm"];
        /// <summary>
        /// Runs the whole save in one pass: payment mode, header row, item rows, payment rows, then
        /// the message. Failures inside the try are handled by the catch at the end. Failures
        /// before it, such as a null frm or a missing connection string, propagate to the caller.
        /// </summary>
        public void insert()
        {
            // Called before any control is read, so whatever it sets on this instance is in place
            // before the bill values are gathered.
            BillNoGen();
            string time;
            //payment type
            foreach (RadioButton info in frm.tableLayoutPanel1.Controls.OfType<RadioButton>())
            {
                // Every radio button in tableLayoutPanel1 is checked in turn, and the last checked
                // one wins. If none is checked, mode_of_payment keeps whatever value it already
                // held.
                if (info.Checked)
                {
                    mode_of_payment = info.Text;
                }
            }
            //payment type
            var mydate = DateTime.Now.ToString("hh:mm tt");
            // bill_time is a 12-hour string with an AM/PM designator; in an English culture 2:05
            // in the afternoon gives "02:05 PM". bill_date, on the next line, uses the sortable
            // yyyy-MM-dd form, which matches payment_date and delivery_date below.
            time = mydate;
            // DateTime.Now is read again here rather than reused. A save that runs across midnight
            // could pair a time from one day with the date of the next.
            var cur_date = DateTime.Now.ToString("yyyy-MM-dd");
            // The connection string comes from the "localdatabase" entry in the application
            // config. If that entry is missing, the indexer returns null and the exception escapes
            // before the try. The using block disposes the connection after every command below
            // has run on it.
            using (SQLiteConnection conn1 = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                // Covers the header, item, payment and message steps. Any exception not caught by
                // the inner HttpException handler lands in the catch at the end, which inspects
                // the three Class1 flags to decide what to undo.
                try
                {
                    // bill_id is not in the column list. Later code treats the value returned by
                    // last_insert_rowid() for this insert as the row's bill_id, both for linking
                    // children and for the closing UPDATE in the catch.
                    string query = "insert into product_billdetail(bno,bill_no,bill_date,bill_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,nc_cust_name,nc_cust_phone,nc_approved_by,cust_name,cust_phone,cust_gst,cust_address,album_no,shape,remarks,ord_taken_by,disc_given_by,disc_given_to,delivery_date,delivery_time,delivery_day,msg,ord_remarks,user_id,branch,status,re_print,sync_status)values(@bno,@bill_no,@bill_date,@bill_time,@total_basic_price,@disc_total_amt,@basic_aft_disc,@tax_aft_disc,@total_amount,@advance_amount,@balance_amount,@paid_amt,@total_paid_amount,@mop,@final_mop,@multi_phonepay,@multi_cash,@multi_card,@multi_paytm,@cheque_no,@cheque_date,@cheque_bank,@neft_trans_no,@neft_date,@neft_amount,@nc_cust_name,@nc_cust_phone,@nc_approved_by,@cust_name,@cust_phone,@cust_gst,@cust_address,@album_no,@shape,@remarks,@ord_taken_by,@disc_given_by,@disc_given_to,@delivery_date,@delivery_time,@delivery_day,@msg,@ord_remarks,@user_id,@branch,@status,@re_print,@sync_status)";

                    // This command runs the header insert and is then reused for the
                    // last_insert_rowid() query, so both run on conn1 one after the other.
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn1))
                    {
                        // Closing first guarantees Open starts from a closed state. On a freshly
                        // created connection the Close does nothing.
                        conn1.Close();
                        conn1.Open();
                        // Header values are stored as the controls' text, not as parsed numbers.
                        // bno comes from label64 and bill_no from textBox46; the message below
                        // quotes textBox46 as the order number.
                        cmd.Parameters.Add(new SQLiteParameter("@bno", frm.label64.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox46.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@bill_date", cur_date));
                        cmd.Parameters.Add(new SQLiteParameter("@bill_time", time));
                        cmd.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.Total_basic.Text.ToString()));
                        // The header always records a zero discount. The item rows below likewise
                        // store "0.00" for disc_per and disc_amount and "0" for disc_type.
                        cmd.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.Total_taxableAmt.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.Total_taxAmt.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox4.Text.ToString()));
                        // advance_amount, paid_amt and total_paid_amount all take the same
                        // textBox77 value. The branch test below, however, reads frm.Advance.
                        cmd.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox77.Text.ToString()));
                        // Parsed with the current culture and rounded to two decimals, so
                        // "123.456" is stored as 123.46. Empty or non-numeric text throws a
                        // FormatException here, before the header insert runs, and control goes to
                        // the catch.
                        cmd.Parameters.Add(new SQLiteParameter("@balance_amount", Math.Round(Convert.ToDouble(frm.textBox65.Text), 2)));
                        cmd.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox77.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox77.Text.ToString()));
                        // A zero advance takes the else branch, which fills every payment column
                        // with "0". Each branch adds the same fifteen parameters, from @mop
                        // through @nc_approved_by, so the command always carries each placeholder
                        // exactly once whatever the mode.
                        if (Convert.ToDouble(frm.Advance.Text) != 0)
                        {
                            // Split payment. The four multi_ text boxes supply the amounts, and
                            // the cheque, NEFT and NC columns hold "0".
                            if (mode_of_payment == "MULTI")
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@mop", "MULTI"));
                                cmd.Parameters.Add(new SQLiteParameter("@final_mop", "MULTI"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", frm.multi_Phonepe.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_cash", frm.multi_cash.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_card", frm.multi_card.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", frm.multi_paytm.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                            else if (mode_of_payment == "CHEQUE")
                            {
                                // The cheque date is stored as the picker's displayed Text, so its
                                // format follows the control's settings. delivery_date, by
                                // contrast, is formatted explicitly below.
                                cmd.Parameters.Add(new SQLiteParameter("@mop", "CHEQUE"));
                                cmd.Parameters.Add(new SQLiteParameter("@final_mop", "CHEQUE"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_no", frm.textBox29.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_date", frm.dateTimePicker4.Text));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", frm.textBox27.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                            else if (mode_of_payment == "NEFT")
                            {
                                // NEFT reference, date and amount come from textBox28,
                                // dateTimePicker3 and textBox26. The NEFT date is also stored as
                                // display text.
                                cmd.Parameters.Add(new SQLiteParameter("@mop", "NEFT"));
                                cmd.Parameters.Add(new SQLiteParameter("@final_mop", "NEFT"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.textBox28.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker3.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_amount", frm.textBox26.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                            else if (mode_of_payment == "NC")
                            {
                                // Name and phone come from textBox12 and textBox14.
                                cmd.Parameters.Add(new SQLiteParameter("@mop", "NC"));
                                cmd.Parameters.Add(new SQLiteParameter("@final_mop", "NC"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.textBox12.Text.ToString()));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.textBox14.Text.ToString()));
                                // The approver is radioButton15's caption when that button is
                                // checked. Otherwise radioButton16's caption is stored, even if
                                // neither button is checked.
                                if (frm.radioButton15.Checked)
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton15.Text.ToString()));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton16.Text.ToString()));
                                }

                            }
                            else
                            {
                                // Reached for any mode other than MULTI, CHEQUE, NEFT or NC,
                                // including CASH, CARD, PAYTM and PHONEPE. In this case mop and
                                // final_mop come from Class1.presentPayment, not from
                                // mode_of_payment.
                                cmd.Parameters.Add(new SQLiteParameter("@mop", Class1.presentPayment));
                                cmd.Parameters.Add(new SQLiteParameter("@final_mop", Class1.presentPayment));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                        }
                        else
                        {
                            // No advance was taken, so the payment method and every payment detail
                            // column are stored as "0".
                            cmd.Parameters.Add(new SQLiteParameter("@mop", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@final_mop", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                        }
                        // Customer name, phone, GST and address (textBox8) are stored as typed,
                        // with no placeholder substitution.
                        cmd.Parameters.Add(new SQLiteParameter("@cust_name", frm.cust_name.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@cust_phone", frm.cust_phone.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@cust_gst", frm.cust_GST.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox8.Text.ToString()));
                        // A "-" or empty value is stored as "0". Shape, remarks and message follow
                        // the same rule below.
                        if (frm.Album_no.Text == "-" || frm.Album_no.Text == "")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@album_no", "0"));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@album_no", frm.Album_no.Text.ToString()));
                        }
                        if (frm.Shape.Text == "-" || frm.Shape.Text == "" )
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@shape", "0"));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@shape", frm.Shape.Text.ToString()));
                        }
                       
                        if (frm.Remarks.Text == "-" ||frm.Remarks.Text == "")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@remarks", "0"));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@remarks", frm.Remarks.Text.ToString()));
                        }
                        // The order-taker text is stored as typed. The discount-by and discount-to
                        // columns are fixed at "0", consistent with the zero discount above.
                        cmd.Parameters.Add(new SQLiteParameter("@ord_taken_by", frm.Ord_takenby.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@disc_given_by", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@disc_given_to", "0"));
                        // Taken from the picker's Value, not its Text, so the stored form is
                        // always yyyy-MM-dd regardless of how the picker displays it.
                        cmd.Parameters.Add(new SQLiteParameter("@delivery_date", frm.Delivery_date.Value.ToString("yyyy-MM-dd")));
                        cmd.Parameters.Add(new SQLiteParameter("@delivery_time", frm.Delivery_time.Text.ToString()));
                        // DayOfWeek.ToString() gives the English enum name, for example "Friday",
                        // independent of the current culture.
                        cmd.Parameters.Add(new SQLiteParameter("@delivery_day", frm.Delivery_date.Value.DayOfWeek.ToString()));
                        if (frm.Message.Text == "-" || frm.Message.Text == "")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@msg", "0"));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@msg", frm.Message.Text.ToString()));
                        }
                        // Reads frm.Remarks, the same control used for @remarks, so remarks and
                        // ord_remarks always hold the same value.
                        if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@ord_remarks", "0"));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.Remarks.Text.ToString()));
                        }
                        // The branch text from textBox55 and the user id are written again on
                        // every payment row, so they match between the header and its payments.
                        cmd.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                        cmd.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text.ToString()));
                        // status and sync_status start as "pending" and re_print as 2. The catch
                        // block later rewrites status to "closed" for a bill that failed partway.
                        cmd.Parameters.Add(new SQLiteParameter("@status", "pending"));
                        cmd.Parameters.Add(new SQLiteParameter("@re_print", 2));
                        cmd.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));
                        // ExecuteNonQuery returns the number of rows affected, so 1 means the
                        // header was stored. This method only ever sets record_inserted to 1; it
                        // never sets it back to 0.
                        int intRes = cmd.ExecuteNonQuery();
                        if (intRes > 0)
                        {
                            Class1.record_inserted = 1;
                        }
                        // last_insert_rowid() is scoped to the connection and must run right after
                        // the insert on the same conn1. Any insert in between would change the
                        // value it returns. The header's parameters are still attached, but this
                        // query uses none of them.
                        cmd.CommandText = "select last_insert_rowid()";
                        //getting last inserted id to insert datatable to billdetail
                        Int64 LastRowID64 = (Int64)cmd.ExecuteScalar();
                        // Narrowed from Int64 to int. In an unchecked context, a row id above
                        // int.MaxValue would wrap rather than throw.
                        int LastRowID = (int)LastRowID64;
                        // This shared static id is the foreign key written into every
                        // billed_product and payments_details row of this bill. It is also read in
                        // the cleanup path.
                        Class1.bill_id = LastRowID;

                    }

                    // SQLite row ids start at 1, so a zero here means no header id was taken, and
                    // no child rows are written.
                    if (Class1.bill_id != 0)
                    {
                        // One insert per grid row, in display order. With an empty grid no item
                        // row is written, and record_inserted1 keeps its earlier value.
                        for (int i = 0; i < frm.dataGridView1.Rows.Count; i++)
                        {
                            string query1 = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,disc_type,hsn_code,sd_status,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@disc_type,@hsn_code,@sd_status,@product_no)";
                            // A fresh command is built for each row on the shared connection. Each
                            // insert therefore moves last_insert_rowid() forward to the newest
                            // item row, which the catch block relies on.
                            using (SQLiteCommand cmd1 = new SQLiteCommand(query1, conn1))
                            {
                                // Cell values are passed as the raw cell objects rather than text,
                                // so the stored type follows what each grid cell holds. A missing
                                // column name throws and is handled by the catch.
                                cmd1.Parameters.Add(new SQLiteParameter("@product_name", frm.dataGridView1.Rows[i].Cells["Column2"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@uom", frm.dataGridView1.Rows[i].Cells["Column6"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@quantity", frm.dataGridView1.Rows[i].Cells["Column4"].Value));
                                // pc_qty is always 1.
                                cmd1.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                                cmd1.Parameters.Add(new SQLiteParameter("@basic_rate", frm.dataGridView1.Rows[i].Cells["Column3"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@basic_price", frm.dataGridView1.Rows[i].Cells["Column5"].Value));
                                // price and item_taxable_amt both read Column44, so each item's
                                // taxable amount equals its price, in line with the zero discount
                                // columns.
                                cmd1.Parameters.Add(new SQLiteParameter("@price", frm.dataGridView1.Rows[i].Cells["Column44"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_per", "0.00"));
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_amount", "0.00"));
                                cmd1.Parameters.Add(new SQLiteParameter("@item_taxable_amt", frm.dataGridView1.Rows[i].Cells["Column44"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@tax_percentage", frm.dataGridView1.Rows[i].Cells["Column7"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax", frm.dataGridView1.Rows[i].Cells["Column34"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax", frm.dataGridView1.Rows[i].Cells["Column35"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@item_tax_amt", frm.dataGridView1.Rows[i].Cells["Column40"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", frm.dataGridView1.Rows[i].Cells["Column36"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", frm.dataGridView1.Rows[i].Cells["Column41"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", frm.dataGridView1.Rows[i].Cells["Column37"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", frm.dataGridView1.Rows[i].Cells["Column42"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@total_price", frm.dataGridView1.Rows[i].Cells["Column10"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                                cmd1.Parameters.Add(new SQLiteParameter("@pr_id", frm.dataGridView1.Rows[i].Cells["Column1"].Value));
                                cmd1.Parameters.Add(new SQLiteParameter("@cat_name", frm.dataGridView1.Rows[i].Cells["Column45"].Value));
                                // Links the item to the header row inserted above.
                                cmd1.Parameters.Add(new SQLiteParameter("@bill_id",Class1.bill_id));
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                                cmd1.Parameters.Add(new SQLiteParameter("@hsn_code",frm.dataGridView1.Rows[i].Cells["Column14"].Value));
                                // Items start with bill_status "pending" and sd_status "running".
                                cmd1.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                                cmd1.Parameters.Add(new SQLiteParameter("@product_no",frm.dataGridView1.Rows[i].Cells["product_no"].Value));
                                // Set to 1 as soon as any one item row is stored. A later row that
                                // throws still leaves the flag at 1, which steers the catch to the
                                // item-based lookup.
                                int intRec = cmd1.ExecuteNonQuery();
                                if (intRec > 0)
                                {
                                    Class1.record_inserted1 = 1;
                                }
                                // Drops the parameters just before the using block disposes the
                                // command. Every iteration builds a new command in any case.
                                cmd1.Parameters.Clear();
                            }
                        }

                        // Payment rows are written only for a non-zero advance. A zero advance
                        // sets record_inserted2 to 1 directly, so the message condition can still
                        // pass.
                        if (Convert.ToDouble(frm.Advance.Text) != 0)
                        {
                            // Every mode except MULTI produces exactly one payment row carrying
                            // the whole Advance amount.
                            if (mode_of_payment != "MULTI")
                            {

                                string query2 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                                using (SQLiteCommand cmd2 = new SQLiteCommand(query2, conn1))
                                {
                                    // Uses today's date in yyyy-MM-dd form, the same format as
                                    // bill_date.
                                    cmd2.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    // Each recognised mode stores its own name and the Advance
                                    // text. An unrecognised mode stores "0" for both values, but
                                    // the row is still written.
                                    if (mode_of_payment == "CASH")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else if (mode_of_payment == "CARD")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else if (mode_of_payment == "PAYTM")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else if (mode_of_payment == "NC")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "NC"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else if (mode_of_payment == "CHEQUE")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "CHEQUE"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else if (mode_of_payment == "NEFT")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "NEFT"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else if (mode_of_payment == "PHONEPE")
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "PHONEPE"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                    }
                                    else
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@payment_types", "0"));
                                        cmd2.Parameters.Add(new SQLiteParameter("@multi_payment", "0"));
                                    }
                                    cmd2.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                    cmd2.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                    cmd2.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    cmd2.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                    // paid_amount is a fixed 1 on every payment row written here
                                    // and in the MULTI rows below.
                                    cmd2.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                    // A single row, so record_inserted2 becomes 1 only if this one
                                    // insert stored a row.
                                    int intRec2 = cmd2.ExecuteNonQuery();
                                    if (intRec2 > 0)
                                    {
                                        Class1.record_inserted2 = 1;
                                    }

                                }

                            }
                            else
                            {
                                // Each non-"0" split amount gets its own row, in the order card,
                                // cash, PayTM, PhonePe. Only the exact text "0" is skipped, so an
                                // empty box or "0.00" still produces a row.
                                if (frm.multi_card.Text != "0")
                                {
                                    string query3 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                                    using (SQLiteCommand cmd3 = new SQLiteCommand(query3, conn1))
                                    {
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                        int intRec3 = cmd3.ExecuteNonQuery();
                                        if (intRec3 > 0)
                                        {
                                            // Each split row overwrites the flag. If card succeeds
                                            // but cash reports no row, the flag ends at 0, so only
                                            // the last row written decides. If all four amounts
                                            // are "0", the flag keeps its earlier value.
                                            Class1.record_inserted2 = 1;
                                        }
                                        else
                                        {
                                            Class1.record_inserted2 = 0;
                                        }
                                    }

                                }

                                // Same insert as the card row, but with payment type CASH and the
                                // multi_cash amount.
                                if (frm.multi_cash.Text != "0")
                                {
                                    string query3 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                                    using (SQLiteCommand cmd3 = new SQLiteCommand(query3, conn1))
                                    {
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                        int intRec3 = cmd3.ExecuteNonQuery();
                                        if (intRec3 > 0)
                                        {
                                            Class1.record_inserted2 = 1;
                                        }
                                        else
                                        {
                                            Class1.record_inserted2 = 0;
                                        }
                                    }
                                }

                                // Same insert with payment type PAYTM and the multi_paytm amount.
                                if (frm.multi_paytm.Text != "0")
                                {
                                    string query3 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                                    using (SQLiteCommand cmd3 = new SQLiteCommand(query3, conn1))
                                    {
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                        int intRec3 = cmd3.ExecuteNonQuery();
                                        if (intRec3 > 0)
                                        {
                                            Class1.record_inserted2 = 1;
                                        }
                                        else
                                        {
                                            Class1.record_inserted2 = 0;
                                        }
                                    }
                                }

                                // Same insert with payment type PHONEPE and the multi_Phonepe
                                // amount. This is the last split row, so its result is the final
                                // value of record_inserted2.
                                if (frm.multi_Phonepe.Text != "0")
                                {
                                    string query3 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                                    using (SQLiteCommand cmd3 = new SQLiteCommand(query3, conn1))
                                    {
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_types", "PHONEPE"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                        cmd3.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                        int intRec3 = cmd3.ExecuteNonQuery();
                                        if (intRec3 > 0)
                                        {
                                            Class1.record_inserted2 = 1;
                                        }
                                        else
                                        {
                                            Class1.record_inserted2 = 0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no advance there is nothing to pay in, so this step counts as
                            // done.
                            Class1.record_inserted2 = 1;
                        }
                    }

                    //message thro API
                    if (Class1.record_inserted == 1 && Class1.record_inserted1 == 1 && Class1.record_inserted2 == 1 && Class1.advanceOrder_place_msg_link != "")
                    {
                        // GetIsNetworkAvailable only reports that some network interface is up; it
                        // does not prove the message link is reachable. When it returns false, the
                        // message is skipped without any record.
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            // Only HttpException is caught here. Any other exception from the
                            // request, such as a WebException, goes to the outer catch, and
                            // because all three flags are 1 at this point, it is ignored there.
                            try
                            {
                                using (WebClient client = new WebClient())
                                {
                                    // ServicePointManager settings are process-wide, so TLS 1.2
                                    // also applies to every later connection the application
                                    // opens.
                                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    client.Headers.Add("user-agent", "Only a test!");

                                    string shortdate = DateTime.Today.ToString("dd-MM-yyyy");

                                    // Uses the picker's display Text for the delivery date, not
                                    // the yyyy-MM-dd value stored in the database.
                                    // Class1.branch_title closes the text.
                                    string message1 = "Dear " + frm.cust_name.Text + ", your order no " + frm.textBox46.Text + " and the delivery is on " + frm.Delivery_date.Text + " " + frm.Delivery_time.Text + ". We thank you for your order. Regards, Team " + Class1.branch_title;

                                    // The parameters are appended with "&", so the configured link
                                    // must already contain a query string. Only the message text
                                    // is URL-encoded, using ISO-8859-1; characters outside that
                                    // code page become "?". The phone number is inserted
                                    // unencoded.
                                    string datatosend1 = Class1.advanceOrder_place_msg_link + "&to=" + frm.cust_phone.Text + "&message=" + HttpUtility.UrlEncode(message1, Encoding.GetEncoding("ISO-8859-1"));

                                    // DownloadString sends a GET request and returns the response
                                    // body as a string. Only the request itself sends the message.
                                    var result1 = client.DownloadString(datatosend1); //message to customer
                                    if (result1.Contains("OK"))
                                    {
                                    }
                                    else
                                    {
                                    }
                                }
                            }
                            catch (HttpException ex)
                            {
                                if (ex.ToString() != null)
                                {
                                    // Records on this instance that the message request failed.
                                    // The bill rows stay in place.
                                    IsHttperror = 1;
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // When all three flags are 1, the bill itself was saved, so a failure after
                    // that point, such as during messaging, is neither logged nor undone.
                    if (Class1.record_inserted == 1 && Class1.record_inserted1 == 1 && Class1.record_inserted2 == 1)
                    {
                    }
                    else
                    {
                        // The log sits in the application's startup folder and is created on first
                        // use. Each entry is one line holding the exception text, the current time
                        // and the machine name, joined by "-".
                        string path1 = Application.StartupPath + "/ErrorLog.txt";
                        if (!File.Exists(path1))
                        {

                            using (StreamWriter sw = File.CreateText(path1))
                            {
                                sw.WriteLine(ex.ToString() + "-" + DateTime.Now + "-" + SystemInformation.ComputerName.ToString());
                            }
                        }
                        else
                        {
                            using (StreamWriter sw = File.AppendText(path1))
                            {

                                sw.WriteLine(ex.ToString() + "-" + DateTime.Now + "-" + SystemInformation.ComputerName.ToString());
                            }
                        }
                        //close the partly inserted bill
                        int rec = 48;
                        // Becomes 1 only when payments did not complete and a non-zero advance was
                        // expected. It selects which cleanup branch applies.
                        int flage = 0;
                        // The message box is modal, so the cleanup below runs only after the user
                        // dismisses it.
                        MessageBox.Show("Internal Error!!!! Please Re-generate the bill.");
                        if (Class1.record_inserted2 != 1)
                        {
                            double advanceAmt;
                            if (double.TryParse(frm.Advance.Text, out advanceAmt) && advanceAmt != 0)
                            {
                                flage = 1;
                            }
                        }
                        // Header stored, no item stored, payment incomplete. With no item insert
                        // having moved it, last_insert_rowid() still returns the header's own id.
                        if (Class1.record_inserted1 != 1 && flage == 1 && Class1.record_inserted == 1)
                        {
                            SQLiteCommand command = conn1.CreateCommand();
                            command.CommandType = System.Data.CommandType.Text;
                            command.CommandText = "select last_insert_rowid()";

                            Int64 LastRowID64 = (Int64)command.ExecuteScalar();

                            last_insert_id = (int)LastRowID64;


                            // Blanks bno, bill_no and bill_date to '0' and marks the header
                            // closed, while leaving sync_status pending. The id is spliced into
                            // the SQL as an integer.
                            command.CommandText = "UPDATE product_billdetail SET bno='0', bill_no='0',bill_date='0',status='closed',sync_status='pending' where bill_id=" + last_insert_id.ToString();
                            command.ExecuteNonQuery();
                        }

                        // Items stored but payment incomplete, so last_insert_rowid() now points
                        // at the last billed_product row, and that row's bill_id leads back to the
                        // header. Example: header id 10 with item rows 31 and 32 gives 32, row
                        // 32's bill_id is 10, and header 10 is closed.
                        if (Class1.record_inserted1 == 1 && flage == 1 && Class1.record_inserted == 1)
                        {
                            SQLiteCommand command = conn1.CreateCommand();
                            command.CommandType = System.Data.CommandType.Text;
                            command.CommandText = "select last_insert_rowid()";
                            Int64 LastRowID64 = (Int64)command.ExecuteScalar();
                            last_insert_id = (int)LastRowID64;


                            command.CommandText = "SELECT bill_id FROM billed_product WHERE rowid=" + last_insert_id.ToString();
                            object obj = command.ExecuteScalar();
                            // If the lookup returns empty text, rec keeps its initial value, and
                            // the UPDATE targets that id instead.
                            if (obj.ToString() != "")
                            {
                                rec = Convert.ToInt32(obj);
                            }

                            command.CommandText = "UPDATE product_billdetail SET bno='0', bill_no='0',bill_date='0',status='closed',sync_status='pending' where bill_id=" + rec.ToString();
                            command.ExecuteNonQuery();
                        }

                        // Closes the header whenever no item was stored, whatever happened to
                        // payments. If the branch at 537 already ran, this repeats the same update
                        // on the same row. None of these updates run unless record_inserted is 1.
                        if (Class1.record_inserted1 != 1 && Class1.record_inserted == 1)
                        {
                            SQLiteCommand command = conn1.CreateCommand();
                            command.CommandType = System.Data.CommandType.Text;
                            command.CommandText = "select last_insert_rowid()";
                            Int64 LastRowID64 = (Int64)command.ExecuteScalar();
                            last_insert_id = (int)LastRowID64;

                            command.CommandText = "UPDATE product_billdetail SET bno='0', bill_no='0',bill_date='0',status='closed',sync_status='pending' where bill_id=" + last_insert_id.ToString();
                            command.ExecuteNonQuery();
                        }
                        // Runs only on this failure path, after any cleanup. The success path
                        // never calls these three methods in this method.
                        clearTab1();
                        BillNoGen();
                        CRBillNoGen();
                    }
                }

            }

        }
    }
}
