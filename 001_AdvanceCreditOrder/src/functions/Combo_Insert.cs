/*
 * Saves an advance order from the open main form into a local SQLite database, then texts the
 * customer a confirmation. The one public method first reads the chosen payment radio button. It
 * then inserts one header row into product_billdetail and takes that row's id from
 * last_insert_rowid on the same connection. That id is stamped on every item row written to
 * billed_product and every payment row written to payments_details, and it is also kept in static
 * fields on Class1 for other code to read. Which payment columns get form values depends on the
 * chosen mode and on whether the advance in CAdvance is zero; an SMS failure is swallowed, while
 * any other exception is shown in a message box.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Web;
using System.Net;
using System.Configuration;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Inherits MainForm, so names such as mode_of_payment and BillNoGen resolve on this object,
    /// yet every control value below is read through frm, the form instance already open under the
    /// name "MainForm".
    /// </summary>
    class Combo_Insert : MainForm
    {
        //calling main form controls using system
        MainForm frm = (MainForm)Application.OpenForms["MainForm"];
        /// <summary>
        /// Needs a form named "MainForm" to be open; otherwise frm is null and the first frm access
        /// throws, which the outer catch shows in a message box. Steps run in a fixed order on one
        /// connection: header insert, item inserts, payment inserts, then SMS, because every step
        /// after the header relies on the bill id that insert produces.
        /// </summary>
        public void combo_in()
        {
            // Catches everything from the database work. No transaction wraps the inserts, so rows
            // already written before an exception stay in the database.
            try
            {
                // Runs BillNoGen before any form value is read for the insert.
                BillNoGen();
                // Scans only the radio buttons placed directly in tableLayoutPanel14. If more than
                // one is checked, the last in control order wins; if none is checked,
                // mode_of_payment keeps whatever value it held before.
                foreach (RadioButton radio in frm.tableLayoutPanel14.Controls.OfType<RadioButton>())
                {
                    if (radio.Checked)
                    {
                        // The button's text becomes the mode string, so the comparisons below
                        // ("MULTI", "CHEQUE", "NEFT", "NC") depend on those exact texts.
                        mode_of_payment = radio.Text;
                    }
                }
                // "hh:mm tt" gives a 12-hour time such as "03:05 PM", with the AM/PM text taken
                // from the current culture.
                string time = DateTime.Now.ToString("hh:mm tt");
                // Bill date is stored as year-month-day text, so sorting the strings sorts the
                // dates.
                string date = DateTime.Now.ToString("yyyy-MM-dd");
                // The connection string is looked up by the name "localdatabase" in the
                // application configuration; if that entry is absent the indexer returns null and
                // reading ConnectionString throws. This one connection serves every insert below
                // and is closed when this using block ends.
                using (SQLiteConnection conn2 = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    // Named parameters keep form text out of the SQL string; each @name in the
                    // VALUES list gets a matching parameter added below before ExecuteNonQuery
                    // runs.
                    string query = "insert into product_billdetail(bno,bill_no,bill_date,bill_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,nc_cust_name,nc_cust_phone,nc_approved_by,cust_name,cust_phone,cust_gst,cust_address,album_no,shape,remarks,ord_taken_by,disc_given_by,disc_given_to,delivery_date,delivery_time,delivery_day,msg,ord_remarks,user_id,branch,status,re_print,sync_status,order_type)values(@bno,@bill_no,@bill_date,@bill_time,@total_basic_price,@disc_total_amt,@basic_aft_disc,@tax_aft_disc,@total_amount,@advance_amount,@balance_amount,@paid_amt,@total_paid_amount,@mop,@final_mop,@multi_phonepay,@multi_cash,@multi_card,@multi_paytm,@cheque_no,@cheque_date,@cheque_bank,@neft_trans_no,@neft_date,@neft_amount,@nc_cust_name,@nc_cust_phone,@nc_approved_by,@cust_name,@cust_phone,@cust_gst,@cust_address,@album_no,@shape,@remarks,@ord_taken_by,@disc_given_by,@disc_given_to,@delivery_date,@delivery_time,@delivery_day,@msg,@ord_remarks,@user_id,@branch,@status,@re_print,@sync_status,@order_type)";
                    using (SQLiteCommand comm2 = new SQLiteCommand(query, conn2))
                    {
                        // Close on a connection that was never opened does nothing, so this pair
                        // simply opens the connection before parameters are bound.
                        conn2.Close();
                        conn2.Open();
                        comm2.Parameters.Add(new SQLiteParameter("@bno", frm.bno.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox91.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@bill_date", date));
                        comm2.Parameters.Add(new SQLiteParameter("@bill_time", time));
                        // total_basic_price and basic_aft_disc both take tot_taxable because this
                        // path records no discount: disc_total_amt is fixed at "0".
                        comm2.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.tot_taxable.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0"));
                        comm2.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.tot_taxable.Text));
                        comm2.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.tot_tax.Text));
                        // total_amount is copied as text from textBox82 without parsing.
                        comm2.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox82.Text.ToString()));
                        // advance_amount, paid_amt and total_paid_amount all take the same
                        // textBox80 value, so at creation the amount paid equals the advance.
                        comm2.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox80.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@balance_amount", Math.Round(Convert.ToDouble(frm.textBox24.Text), 2)));
                        comm2.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox80.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox80.Text.ToString()));
                        // When the advance is zero, every payment branch is skipped: mop,
                        // final_mop and all payment detail columns get "0", and later no
                        // payments_details row is written. The same CAdvance test guards both
                        // places, so they agree; empty CAdvance text throws on parsing.
                        if (Convert.ToDouble(frm.CAdvance.Text) != 0)
                        {
                            // Each mode branch adds the same fifteen payment parameters. Only the
                            // group belonging to the chosen mode carries form values; the rest are
                            // filled with "0".
                            if (mode_of_payment == "MULTI")
                            {
                                // MULTI is written into both mop and final_mop, as every branch
                                // does with its own mode.
                                comm2.Parameters.Add(new SQLiteParameter("@mop", "MULTI"));
                                comm2.Parameters.Add(new SQLiteParameter("@final_mop", "MULTI"));
                                // The four split amounts are stored as typed text, unparsed, so
                                // whatever the boxes hold goes into the row.
                                comm2.Parameters.Add(new SQLiteParameter("@multi_phonepay", frm.c_multi_phonePe.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_cash", frm.c_multi_cash.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_card", frm.c_multi_card.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_paytm", frm.c_multi_paytm.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                            else if (mode_of_payment == "CHEQUE")
                            {
                                // Cheque mode keeps the cheque number, date and bank from the form
                                // and zeroes the split, NEFT and NC columns.
                                comm2.Parameters.Add(new SQLiteParameter("@mop", "CHEQUE"));
                                comm2.Parameters.Add(new SQLiteParameter("@final_mop", "CHEQUE"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_no", frm.c_cq_num.Text.ToString()));
                                // Stores the picker's display text, so its format follows the
                                // control's Format setting rather than the "yyyy-MM-dd" used for
                                // bill_date.
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_date", frm.dateTimePicker2.Text));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_bank", frm.c_cq_bank.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                            else if (mode_of_payment == "NEFT")
                            {
                                // NEFT mode keeps the transaction number, picker date text and
                                // amount exactly as typed.
                                comm2.Parameters.Add(new SQLiteParameter("@mop", "NEFT"));
                                comm2.Parameters.Add(new SQLiteParameter("@final_mop", "NEFT"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.c_neft_tr_num.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker1.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_amount", frm.c_neft_amt.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                            else if (mode_of_payment == "NC")
                            {
                                // NC mode keeps the customer name and phone entered for it, plus
                                // an approver chosen below.
                                comm2.Parameters.Add(new SQLiteParameter("@mop", "NC"));
                                comm2.Parameters.Add(new SQLiteParameter("@final_mop", "NC"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.c_nc_name.Text.ToString()));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.c_nc_phone.Text.ToString()));
                                // The approver is radioButton2's text when that button is checked;
                                // otherwise radioButton1's text is stored, even if neither button
                                // is checked.
                                if (frm.radioButton2.Checked == true)
                                {
                                    comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton2.Text.ToString()));
                                }
                                else
                                {
                                    comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton1.Text.ToString()));
                                }
                            }
                            else
                            {
                                // Modes not matched above, such as CASH or CARD, which have no
                                // extra detail columns, take their label from
                                // Class1.combo_presentPayment instead of the radio text, so that
                                // static value must be set before this runs.
                                comm2.Parameters.Add(new SQLiteParameter("@mop", Class1.combo_presentPayment));
                                comm2.Parameters.Add(new SQLiteParameter("@final_mop", Class1.combo_presentPayment));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                                comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                            }
                        }
                        else
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@mop", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@final_mop", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                        }
                        // Customer name, phone, GST and address are copied as typed; only the
                        // album, shape, remark and message fields below are normalised.
                        comm2.Parameters.Add(new SQLiteParameter("@cust_name", frm.c_cust_name.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@cust_phone", frm.c_cust_mbl.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@cust_gst", frm.c_cust_gst.Text.ToString()));
                        comm2.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox11.Text.ToString()));
                        // A dash or an empty box is stored as "0", e.g. album "-" gives "0" while
                        // "A12" is stored unchanged.
                        if (frm.c_album_no.Text == "-" || frm.c_album_no.Text == "")
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@album_no", "0"));
                        }
                        else
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@album_no", frm.c_album_no.Text.ToString()));
                        }
                        // Shape follows the same rule: "-" or empty text becomes "0".
                        if (frm.c_shape.Text == "-" || frm.c_shape.Text == "")
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@shape", "0"));
                        }
                        else
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@shape", frm.c_shape.Text.ToString()));
                        }

                        // remarks and ord_remarks (set further down) both come from c_remark under
                        // the same rule, so the two columns always hold the same value.
                        if (frm.c_remark.Text == "-" || frm.c_remark.Text == "")
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@remarks", "0"));
                        }
                        else
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@remarks", frm.c_remark.Text.ToString()));
                        }
                        // ord_taken_by comes from the c_ord_tkn_edited control's text.
                        comm2.Parameters.Add(new SQLiteParameter("@ord_taken_by", frm.c_ord_tkn_edited.Text.ToString()));
                        // Discount giver and receiver are fixed at "0", matching the zero discount
                        // total above.
                        comm2.Parameters.Add(new SQLiteParameter("@disc_given_by", "0"));
                        comm2.Parameters.Add(new SQLiteParameter("@disc_given_to", "0"));
                        // Uses the picker's Value rather than its text, so the stored date is
                        // always "yyyy-MM-dd" whatever display format the picker uses.
                        comm2.Parameters.Add(new SQLiteParameter("@delivery_date", frm.c_delivery_dt.Value.ToString("yyyy-MM-dd")));
                        comm2.Parameters.Add(new SQLiteParameter("@delivery_time", frm.c_delivery_time.Text.ToString()));
                        // DayOfWeek.ToString yields the enum name, such as "Monday", regardless of
                        // culture.
                        comm2.Parameters.Add(new SQLiteParameter("@delivery_day", frm.c_delivery_dt.Value.DayOfWeek.ToString()));

                        // Message text uses the same rule: "-" or empty becomes "0".
                        if (frm.c_message.Text == "-" || frm.c_message.Text == "")
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@msg", "0"));
                        }
                        else
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@msg", frm.c_message.Text.ToString()));
                        }

                        if (frm.c_remark.Text == "-" || frm.c_remark.Text == "")
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@ord_remarks", "0"));
                        }
                        else
                        {
                            comm2.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.c_remark.Text.ToString()));
                        }
                        // user_id and branch come from static values on Class1, not from form
                        // controls.
                        comm2.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                        comm2.Parameters.Add(new SQLiteParameter("@branch", Class1.branch_name));
                        // New bills start with status and sync_status "pending" and re_print 2;
                        // order_type takes comboID's text.
                        comm2.Parameters.Add(new SQLiteParameter("@status", "pending"));
                        comm2.Parameters.Add(new SQLiteParameter("@re_print", 2));
                        comm2.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));
                        comm2.Parameters.Add(new SQLiteParameter("@order_type", frm.comboID.Text));
                        // Writes the header row; every insert after this needs the id it creates.
                        comm2.ExecuteNonQuery();
                        //to get the last inserted bill id 

                        comm2.CommandText = "select last_insert_rowid()";
                        // last_insert_rowid is tracked per connection, so it must run on conn2
                        // right after the header insert and before any other insert, or it would
                        // return the id of a later row. ExecuteScalar returns the value boxed as
                        // Int64, hence the Int64 cast.
                        Int64 LastRowID64 = (Int64)comm2.ExecuteScalar();

                        // Narrowed to int to match the static bill id fields.
                        int LastRowID = (int)LastRowID64;
                        // Both static ids hold the same value; the item and payment inserts below
                        // read combo_bill_id.
                        Class1.combo_bill_id = LastRowID;
                        Class1.bill_id = LastRowID;
                    }
                    // billed product table
                    for (int i = 0; i < frm.dataGridView4.Rows.Count; i++)
                    {
                        // Writes one billed_product row per row in dataGridView4, each tied to the
                        // header by bill_id. The header is already stored when this loop starts,
                        // so an exception partway through leaves the bill with only the items
                        // written up to that point.
                        string query2 = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,disc_type,hsn_code,sd_status,sales_type,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@disc_type,@hsn_code,@sd_status,@sales_type,@product_no)";
                        // Creates a fresh command for each row on the shared connection. The name
                        // comm2 is reused, but the header command was already disposed when its
                        // using block ended.
                        using (SQLiteCommand comm2 = new SQLiteCommand(query2, conn2))
                        {
                            // Cell values are passed as the cell's object value without
                            // conversion, so whatever type each grid column holds is what goes to
                            // SQLite.
                            comm2.Parameters.Add(new SQLiteParameter("@product_name", frm.dataGridView4.Rows[i].Cells["dataGridViewTextBoxColumn13"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@uom", frm.dataGridView4.Rows[i].Cells["dataGridViewTextBoxColumn14"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@quantity", frm.dataGridView4.Rows[i].Cells["dataGridViewTextBoxColumn16"].Value));
                            // Every item gets a pc_qty of 1 and both discount fields "0.00".
                            comm2.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                            comm2.Parameters.Add(new SQLiteParameter("@basic_rate", frm.dataGridView4.Rows[i].Cells["Column50"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@basic_price", frm.dataGridView4.Rows[i].Cells["Column20"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@price", frm.dataGridView4.Rows[i].Cells["Column17"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@disc_per", "0.00"));
                            comm2.Parameters.Add(new SQLiteParameter("@disc_amount", "0.00"));
                            // item_taxable_amt reuses Column17, the same cell as price, since no
                            // item discount reduces the taxable amount.
                            comm2.Parameters.Add(new SQLiteParameter("@item_taxable_amt", frm.dataGridView4.Rows[i].Cells["Column17"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@tax_percentage", frm.dataGridView4.Rows[i].Cells["Column18"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@sgst_tax", frm.dataGridView4.Rows[i].Cells["Column29"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@cgst_tax", frm.dataGridView4.Rows[i].Cells["Column33"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@item_tax_amt", frm.dataGridView4.Rows[i].Cells["Column19"].Value));

                            // The SGST and CGST base and tax amounts come from four separate grid
                            // columns, each copied without recomputation.
                            comm2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", frm.dataGridView4.Rows[i].Cells["Column51"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", frm.dataGridView4.Rows[i].Cells["Column47"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", frm.dataGridView4.Rows[i].Cells["Column52"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", frm.dataGridView4.Rows[i].Cells["Column48"].Value));

                            comm2.Parameters.Add(new SQLiteParameter("@total_price", frm.dataGridView4.Rows[i].Cells["Column21"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                            comm2.Parameters.Add(new SQLiteParameter("@pr_id", frm.dataGridView4.Rows[i].Cells["dataGridViewTextBoxColumn12"].Value));
                            comm2.Parameters.Add(new SQLiteParameter("@cat_name", frm.dataGridView4.Rows[i].Cells["dataGridViewTextBoxColumn23"].Value));
                            // Links the item to the header row inserted above.
                            comm2.Parameters.Add(new SQLiteParameter("@bill_id", Class1.combo_bill_id));
                            comm2.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                            comm2.Parameters.Add(new SQLiteParameter("@hsn_code", frm.dataGridView4.Rows[i].Cells["Column49"].Value));
                            // Every item starts as bill_status "pending", sd_status "running" and
                            // sales_type "paid".
                            comm2.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                            comm2.Parameters.Add(new SQLiteParameter("@sales_type", "paid"));
                            comm2.Parameters.Add(new SQLiteParameter("@product_no", frm.dataGridView4.Rows[i].Cells["cm_product_no"].Value));
                            comm2.ExecuteNonQuery();
                            comm2.Parameters.Clear();
                        }
                    }
                    //insert into payments_details
                    if (Convert.ToDouble(frm.CAdvance.Text) != 0)
                    {
                        // Branches on frm.mode_of_payment, the open form's value. A single-mode
                        // payment writes one row carrying the whole CAdvance amount; MULTI writes
                        // one row per split that is not "0".
                        if (frm.mode_of_payment != "MULTI")
                        {
                            string query3 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                            using (SQLiteCommand comm3 = new SQLiteCommand(query3, conn2))
                            {
                                // payment_date uses DateTime.Today in "yyyy-MM-dd", the same
                                // format as the header's bill_date.
                                comm3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                // Each recognised mode stores its own name as payment_types and
                                // the CAdvance text as the amount in multi_payment.
                                if (frm.mode_of_payment == "CASH")
                                {
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else if (frm.mode_of_payment == "CARD")
                                {
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else if (frm.mode_of_payment == "PAYTM")
                                {
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else if (frm.mode_of_payment == "NC")
                                {

                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "NC"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else if (frm.mode_of_payment == "CHEQUE")
                                {
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "CHEQUE"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else if (frm.mode_of_payment == "NEFT")
                                {
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "NEFT"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else if (frm.mode_of_payment == "PHONEPE")
                                {
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "PHONEPE"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                                }
                                else
                                {
                                    // An unrecognised mode still writes a payment row, with type
                                    // and amount both "0".
                                    comm3.Parameters.Add(new SQLiteParameter("@payment_types", "0"));
                                    comm3.Parameters.Add(new SQLiteParameter("@multi_payment", "0"));
                                }

                                // branch here comes from the form's branch_name text box, while
                                // the header row used Class1.branch_name.
                                comm3.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                comm3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.combo_bill_id));
                                comm3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                comm3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                // paid_amount is the text "1" here and the integer 1 in the MULTI
                                // rows below.
                                comm3.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                comm3.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // Each split is compared as text with "0", so only an exact "0" is
                            // skipped. For example, card "500", cash "0", paytm "" and phonepe "0"
                            // write rows for CARD and PAYTM only, since "0.00" or an empty box
                            // does not match.
                            if (frm.c_multi_card.Text != "0")
                            {
                                // Type and status are literals in this SQL, so only date, amount,
                                // branch, bill id, user and paid_amount are bound.
                                string query4 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'CARD',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";
                                using (SQLiteCommand comm4 = new SQLiteCommand(query4, conn2))
                                {
                                    comm4.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    comm4.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_card.Text));
                                    comm4.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                    comm4.Parameters.Add(new SQLiteParameter("@bill_id", Class1.combo_bill_id));
                                    comm4.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    comm4.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                    comm4.ExecuteNonQuery();
                                }
                            }
                            // The cash split follows the same pattern, with 'CASH' fixed in the
                            // SQL.
                            if (frm.c_multi_cash.Text != "0")
                            {
                                string query5 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'CASH',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";

                                using (SQLiteCommand comm5 = new SQLiteCommand(query5, conn2))
                                {
                                    comm5.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    comm5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_cash.Text));
                                    comm5.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                    comm5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.combo_bill_id));
                                    comm5.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    comm5.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                    comm5.ExecuteNonQuery();
                                }
                            }
                            // The Paytm split uses the same pattern with 'PAYTM'.
                            if (frm.c_multi_paytm.Text != "0")
                            {
                                string query6 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'PAYTM',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";

                                using (SQLiteCommand comm6 = new SQLiteCommand(query6, conn2))
                                {
                                    comm6.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    comm6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_paytm.Text));
                                    comm6.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                    comm6.Parameters.Add(new SQLiteParameter("@bill_id", Class1.combo_bill_id));
                                    comm6.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    comm6.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                    comm6.ExecuteNonQuery();
                                }
                            }
                            // The PhonePe split uses the same pattern with 'PHONEPE'.
                            if (frm.c_multi_phonePe.Text != "0")
                            {
                                string query7 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'PHONEPE',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";

                                using (SQLiteCommand comm7 = new SQLiteCommand(query7, conn2))
                                {
                                    comm7.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    comm7.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_phonePe.Text));
                                    comm7.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                    comm7.Parameters.Add(new SQLiteParameter("@bill_id", Class1.combo_bill_id));
                                    comm7.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    comm7.Parameters.Add(new SQLiteParameter("@paid_amount", 1));
                                    comm7.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // send sms to customer after placing order
                    try
                    {
                        // The SMS is sent only after all inserts finish. The empty catch around it
                        // keeps any network or URL error away from the outer handler, so the saved
                        // order stands either way.
                        using (WebClient client = new WebClient())
                        {
                            string date2 = System.DateTime.Today.ToString("dd-MM-yyyy");
                            // The message uses the picker's display text for the delivery date
                            // rather than the stored "yyyy-MM-dd" value, and ends with
                            // Class1.branch_title.
                            string customer_sms = "Dear " + frm.c_cust_name.Text + ", your order no " + frm.textBox91.Text + " and the delivery is on " + frm.c_delivery_dt.Text + " " + frm.c_delivery_time.Text + ". We thank you for your order. Regards, Team " + Class1.branch_title;
                            // Class1.advanceOrder_place_msg_link must already contain a query
                            // string, because the recipient and message are appended with "&".
                            // Only the message is URL-encoded, using ISO-8859-1; the phone number
                            // is appended as typed.
                            string url = Class1.advanceOrder_place_msg_link + "&to=" + frm.c_cust_mbl.Text + "&message=" + HttpUtility.UrlEncode(customer_sms, Encoding.GetEncoding("ISO-8859-1"));
                            // DownloadString sends a GET request and blocks until the gateway
                            // answers or the call throws.
                            string response = client.DownloadString(url);

                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // Shows the exception's full ToString output, including type and stack trace;
                // afterwards the method returns normally, with no result or rethrow.
                MessageBox.Show(e.ToString());
            }
        }
    }
}
