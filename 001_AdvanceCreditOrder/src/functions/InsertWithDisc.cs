/*
 * Saves an advance order from the open main form into the local SQLite database, in three stages
 * over one shared connection. First it writes a bill header row to product_billdetail, then one
 * billed_product row per grid line, then one or more payments_details rows for the advance. The
 * header row's rowid, read back with last_insert_rowid, becomes Class1.bill_id and links the item
 * and payment rows to that bill. Each stage sets one of the Class1.record_inserted flags. When all
 * three flags are 1 and a network is available, the method goes on to compose an order message for
 * the customer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Configuration;
using System.Net;
using System.Media;
using System.Text;
using System.Net.NetworkInformation;
using System.Web;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Derives from MainForm so it can use inherited members such as BillNoGen, mode_of_payment and
    /// IsHttperror. Every control value, however, is read through frm, the form that is already
    /// open, and not through this instance's own controls.
    /// </summary>
    class InsertWithDisc : MainForm
    {
        /// <summary>
        /// Looked up by name in Application.OpenForms when the object is constructed. If no form
        /// named "MainForm" is open at that moment, the lookup yields null and the first frm access
        /// in insert_disc throws NullReferenceException, so create this object only while the main
        /// form is open.
        /// </summary>
        private MainForm frm =
               (MainForm)System.Windows.Forms.Application.OpenForms["MainForm"];
        /// <summary>
        /// Writes one complete order. The header goes first, then items and payments only if a bill
        /// id was obtained, then the message step, which depends on the three success flags. No
        /// transaction wraps these inserts, so an exception part way through leaves the rows
        /// already inserted in place.
        /// </summary>
        public void insert_disc()
        {
            // Reads the connection string named "localdatabase" from the application
            // configuration. The using block disposes the connection even if a later step throws.
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                // Called on this instance before any bill field is read from the form.
                BillNoGen();

                // The text of the checked radio button in tableLayoutPanel1 becomes the payment
                // mode that every branch below compares against. If several buttons are checked,
                // the last one in control order wins. If none is checked, mode_of_payment keeps
                // whatever value it already held.
                foreach (RadioButton rdo in frm.tableLayoutPanel1.Controls.OfType<RadioButton>())
                {
                    if (rdo.Checked)
                    {
                        mode_of_payment = rdo.Text;
                    }
                }

                string time, date;
                // Time is stored as 12-hour text with an AM/PM marker, for example "03:05 PM". The
                // date is stored as yyyy-MM-dd, the same format used for the delivery and payment
                // dates below.
                time = DateTime.Now.ToString("hh:mm tt");
                date = DateTime.Now.ToString("yyyy-MM-dd");
                con.Close();
                // The connection is opened only after the bill number and payment mode have been
                // gathered. Every command below shares it, which is what lets last_insert_rowid
                // see the bill row inserted on this same connection.
                con.Open();
                // Names 48 columns matched by parameter name. Each payment branch below adds the
                // same fifteen payment parameters (mop, final_mop, four split amounts, three
                // cheque, three NEFT and three NC fields), so every @name gets a value whichever
                // branch runs.
                string sql4 = "insert into product_billdetail(bno,bill_no,bill_date,bill_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,nc_cust_name,nc_cust_phone,nc_approved_by,cust_name,cust_phone,cust_gst,cust_address,album_no,shape,remarks,ord_taken_by,disc_given_by,disc_given_to,delivery_date,delivery_time,delivery_day,msg,ord_remarks,user_id,branch,status,re_print,sync_status)values(@bno,@bill_no,@bill_date,@bill_time,@total_basic_price,@disc_total_amt,@basic_aft_disc,@tax_aft_disc,@total_amount,@advance_amount,@balance_amount,@paid_amt,@total_paid_amount,@mop,@final_mop,@multi_phonepay,@multi_cash,@multi_card,@multi_paytm,@cheque_no,@cheque_date,@cheque_bank,@neft_trans_no,@neft_date,@neft_amount,@nc_cust_name,@nc_cust_phone,@nc_approved_by,@cust_name,@cust_phone,@cust_gst,@cust_address,@album_no,@shape,@remarks,@ord_taken_by,@disc_given_by,@disc_given_to,@delivery_date,@delivery_time,@delivery_day,@msg,@ord_remarks,@user_id,@branch,@status,@re_print,@sync_status)";


                using (SQLiteCommand cmd4 = new SQLiteCommand(sql4, con))
                {
                    // bno comes from label64 and bill_no from textBox46, stored exactly as the
                    // form shows them.
                    cmd4.Parameters.Add(new SQLiteParameter("@bno", frm.label64.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox46.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@bill_date", date));
                    cmd4.Parameters.Add(new SQLiteParameter("@bill_time", time));
                    // Totals are passed as the text shown in the form's summary boxes; nothing is
                    // recomputed here.
                    cmd4.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.Total_basic.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@disc_total_amt", frm.Total_disc.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.Total_taxableAmt.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.Total_taxAmt.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox4.Text.ToString()));
                    // advance_amount, paid_amt and total_paid_amount all take textBox77's text,
                    // while the payment branches below test frm.Advance.
                    cmd4.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox77.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@balance_amount", Math.Round(Convert.ToDouble(frm.textBox65.Text), 2)));
                    cmd4.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox77.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox77.Text.ToString()));

                    // A non-zero advance selects a payment branch by mode. A zero advance, such as
                    // "0" or "0.00", falls to the last branch and stores "0" in all fifteen
                    // payment fields. Advance text that cannot be parsed throws here.
                    if ((Convert.ToDouble(frm.Advance.Text)) != 0)
                    {
                        // MULTI stores each of the four split amounts exactly as typed and sets
                        // the cheque, NEFT and NC fields to "0".
                        if (mode_of_payment == "MULTI")
                        {
                            cmd4.Parameters.Add(new SQLiteParameter("@mop", "MULTI"));
                            cmd4.Parameters.Add(new SQLiteParameter("@final_mop", "MULTI"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_phonepay", frm.multi_Phonepe.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_cash", frm.multi_cash.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_card", frm.multi_card.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_paytm", frm.multi_paytm.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                        }
                        else if (mode_of_payment == "CHEQUE")
                        {
                            // CHEQUE keeps the cheque number, the date picker's display text as
                            // the cheque date, and the bank name. All other payment fields are
                            // "0".
                            cmd4.Parameters.Add(new SQLiteParameter("@mop", "CHEQUE"));
                            cmd4.Parameters.Add(new SQLiteParameter("@final_mop", "CHEQUE"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_no", frm.textBox29.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_date", frm.dateTimePicker4.Text));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_bank", frm.textBox27.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                        }
                        else if (mode_of_payment == "NEFT")
                        {
                            // NEFT keeps the transaction number, the date picker's display text
                            // and the amount from its three controls, with every other payment
                            // field "0".
                            cmd4.Parameters.Add(new SQLiteParameter("@mop", "NEFT"));
                            cmd4.Parameters.Add(new SQLiteParameter("@final_mop", "NEFT"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.textBox28.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker3.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_amount", frm.textBox26.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                        }
                        else if (mode_of_payment == "NC")
                        {
                            // NC keeps the customer name and phone from textBox12 and textBox14,
                            // with the other payment fields "0".
                            cmd4.Parameters.Add(new SQLiteParameter("@mop", "NC"));
                            cmd4.Parameters.Add(new SQLiteParameter("@final_mop", "NC"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.textBox12.Text.ToString()));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.textBox14.Text.ToString()));

                            // The approver is radioButton15's caption when that button is checked.
                            // Otherwise it is radioButton16's caption, even if neither button is
                            // checked.
                            if (frm.radioButton15.Checked)
                            {
                                cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton15.Text.ToString()));
                            }
                            else
                            {
                                cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton16.Text.ToString()));
                            }
                        }
                        else
                        {
                            // Any other non-zero mode stores Class1.presentPayment in both mop
                            // columns, not mode_of_payment itself, and sets all detail fields to
                            // "0".
                            cmd4.Parameters.Add(new SQLiteParameter("@mop", Class1.presentPayment));
                            cmd4.Parameters.Add(new SQLiteParameter("@final_mop", Class1.presentPayment));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));

                        }
                    }
                    else
                    {
                        // A zero advance means no payment was taken, so mop and final_mop are also
                        // "0".
                        cmd4.Parameters.Add(new SQLiteParameter("@mop", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@final_mop", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                        cmd4.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));

                    }
                    // Customer fields are stored as typed, without the placeholder substitution
                    // used for album, shape, remarks and message.
                    cmd4.Parameters.Add(new SQLiteParameter("@cust_name", frm.cust_name.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@cust_phone", frm.cust_phone.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@cust_gst", frm.cust_GST.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox8.Text.ToString()));
                    // A placeholder "-" or an empty box is saved as "0". The same rule is applied
                    // to shape, remarks, message and order remarks below.
                    if (frm.Album_no.Text == "-" || frm.Album_no.Text == "")
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@album_no", "0"));
                    }
                    else
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@album_no", frm.Album_no.Text.ToString()));
                    }
                    if (frm.Shape.Text == "-" || frm.Shape.Text == "")
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@shape", "0"));
                    }
                    else
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@shape", frm.Shape.Text.ToString()));
                    }
                    if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@remarks", "0"));
                    }
                    else
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@remarks", frm.Remarks.Text.ToString()));
                    }
                    cmd4.Parameters.Add(new SQLiteParameter("@ord_taken_by", frm.Ord_takenby.Text.ToString()));
                    // disc_given_by comes from textBox1, and disc_given_to repeats the customer
                    // name.
                    cmd4.Parameters.Add(new SQLiteParameter("@disc_given_by", frm.textBox1.Text));
                    cmd4.Parameters.Add(new SQLiteParameter("@disc_given_to", frm.cust_name.Text.ToString()));
                    // The delivery date uses the picker's Value formatted as yyyy-MM-dd, whatever
                    // format the picker displays. delivery_day is the English DayOfWeek name of
                    // that same value, such as "Monday".
                    cmd4.Parameters.Add(new SQLiteParameter("@delivery_date", frm.Delivery_date.Value.ToString("yyyy-MM-dd")));
                    cmd4.Parameters.Add(new SQLiteParameter("@delivery_time", frm.Delivery_time.Text.ToString()));
                    cmd4.Parameters.Add(new SQLiteParameter("@delivery_day", frm.Delivery_date.Value.DayOfWeek.ToString()));
                    if (frm.Message.Text == "-" || frm.Message.Text == "")
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@msg", "0"));
                    }
                    else
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@msg", frm.Message.Text.ToString()));
                    }
                    // ord_remarks is read from the same Remarks box as remarks, so both columns
                    // receive the same value.
                    if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@ord_remarks", "0"));
                    }
                    else
                    {
                        cmd4.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.Remarks.Text.ToString()));
                    }
                    // user_id comes from Class1.userid, the same value later written as user_name
                    // on the payment rows.
                    cmd4.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                    cmd4.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text.ToString()));
                    // A new bill starts with status and sync_status set to "pending" and re_print
                    // set to the integer 2.
                    cmd4.Parameters.Add(new SQLiteParameter("@status", "pending"));
                    cmd4.Parameters.Add(new SQLiteParameter("@re_print", 2));
                    cmd4.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));

                    // ExecuteNonQuery returns the number of affected rows. A count above zero sets
                    // Class1.record_inserted to 1; if no row is affected, the flag keeps the value
                    // it already had.
                    int count_rows4 = cmd4.ExecuteNonQuery();
                    if (count_rows4 > 0)
                    {
                        Class1.record_inserted = 1;
                    }

                    // Reusing the same command keeps it on this connection, so last_insert_rowid
                    // returns the rowid of the bill row just inserted. The result is read as Int64
                    // and narrowed to int for Class1.bill_id.
                    cmd4.CommandText = "select last_insert_rowid()";
                    Int64 id4 = (Int64)cmd4.ExecuteScalar();
                    int id5 = (int)id4;
                    Class1.bill_id = id5;
                }
                // SQLite's last_insert_rowid returns 0 when the connection has inserted nothing,
                // and a zero id skips both the items and the payments.
                if (Class1.bill_id != 0)
                {
                    // Inserts one billed_product row per grid row, in grid order. Each insert uses
                    // its own command on the shared connection, and every row links back through
                    // @bill_id.
                    for (int cnt = 0; cnt < frm.dataGridView1.Rows.Count; cnt++)
                    {
                        string sql5 = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,disc_type,hsn_code,sd_status,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@disc_type,@hsn_code,@sd_status,@product_no)";

                        using (SQLiteCommand cmd5 = new SQLiteCommand(sql5, con))
                        {
                            // Cells are looked up by column name, so renaming a grid column makes
                            // the indexer throw at this row. Cell values are passed as the objects
                            // the grid holds; they are not converted to text first.
                            cmd5.Parameters.Add(new SQLiteParameter("@product_name", frm.dataGridView1.Rows[cnt].Cells["Column2"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@uom", frm.dataGridView1.Rows[cnt].Cells["Column6"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@quantity", frm.dataGridView1.Rows[cnt].Cells["Column4"].Value));
                            // pc_qty is always 1, whatever the quantity column holds.
                            cmd5.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                            cmd5.Parameters.Add(new SQLiteParameter("@basic_rate", frm.dataGridView1.Rows[cnt].Cells["Column3"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@basic_price", frm.dataGridView1.Rows[cnt].Cells["Column5"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@price", frm.dataGridView1.Rows[cnt].Cells["Column44"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@disc_per", frm.dataGridView1.Rows[cnt].Cells["Column46"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@disc_amount", frm.dataGridView1.Rows[cnt].Cells["Column39"].Value));

                            cmd5.Parameters.Add(new SQLiteParameter("@item_taxable_amt", frm.dataGridView1.Rows[cnt].Cells["Column38"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@tax_percentage", frm.dataGridView1.Rows[cnt].Cells["Column7"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@sgst_tax", frm.dataGridView1.Rows[cnt].Cells["Column34"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@cgst_tax", frm.dataGridView1.Rows[cnt].Cells["Column35"].Value));

                            cmd5.Parameters.Add(new SQLiteParameter("@item_tax_amt", frm.dataGridView1.Rows[cnt].Cells["Column40"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", frm.dataGridView1.Rows[cnt].Cells["Column36"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", frm.dataGridView1.Rows[cnt].Cells["Column41"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", frm.dataGridView1.Rows[cnt].Cells["Column37"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", frm.dataGridView1.Rows[cnt].Cells["Column42"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@total_price", frm.dataGridView1.Rows[cnt].Cells["Column43"].Value));
                            // Items start with bill_status "pending", and sd_status "running" is
                            // set further down.
                            cmd5.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                            cmd5.Parameters.Add(new SQLiteParameter("@pr_id", frm.dataGridView1.Rows[cnt].Cells["Column1"].Value));

                            cmd5.Parameters.Add(new SQLiteParameter("@cat_name", frm.dataGridView1.Rows[cnt].Cells["Column45"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            // The discount type is read from form-level check boxes, so every item
                            // of the bill gets the same value. When several are checked, CUSTOM
                            // wins over CAT and CAT wins over FLAT; if none is checked, the value
                            // is "0".
                            if (frm.Custom_disc.Checked == true)
                            {
                                cmd5.Parameters.Add(new SQLiteParameter("@disc_type", "CUSTOM"));
                            }
                            else if (frm.cat_disc.Checked == true)
                            {
                                cmd5.Parameters.Add(new SQLiteParameter("@disc_type", "CAT"));
                            }
                            else if (frm.Flat_disc.Checked == true)
                            {
                                cmd5.Parameters.Add(new SQLiteParameter("@disc_type", "FLAT"));
                            }
                            else
                            {
                                cmd5.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                            }
                            cmd5.Parameters.Add(new SQLiteParameter("@hsn_code", frm.dataGridView1.Rows[cnt].Cells["Column14"].Value));
                            cmd5.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                            cmd5.Parameters.Add(new SQLiteParameter("@product_no", frm.dataGridView1.Rows[cnt].Cells["product_no"].Value));

                            // Any item insert that affects a row sets record_inserted1. With an
                            // empty grid the loop never runs, and the flag keeps its earlier
                            // value.
                            int count_rows5 = cmd5.ExecuteNonQuery();
                            if (count_rows5 > 0)
                            {
                                Class1.record_inserted1 = 1;
                            }
                            cmd5.Parameters.Clear();
                        }
                    }
                    // Payment rows are written only for a non-zero advance. The same text already
                    // parsed successfully at the header stage, so this conversion gives the same
                    // result.
                    if ((Convert.ToDouble(frm.Advance.Text)) != 0)
                    {
                        // An advance paid by a single mode becomes one payments_details row that
                        // carries the full Advance amount.
                        if (mode_of_payment != "MULTI")
                        {
                            string sql6 = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";


                            using (SQLiteCommand cmd6 = new SQLiteCommand(sql6, con))
                            {
                                // payment_date uses DateTime.Today formatted as yyyy-MM-dd,
                                // matching the format of bill_date.
                                cmd6.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                // Seven named modes copy their name into payment_types and the
                                // Advance text into multi_payment. Any other mode stores "0" for
                                // both.
                                if (mode_of_payment == "CASH")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else if (mode_of_payment == "CARD")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else if (mode_of_payment == "PAYTM")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else if (mode_of_payment == "NC")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "NC"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else if (mode_of_payment == "CHEQUE")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "CHEQUE"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else if (mode_of_payment == "NEFT")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "NEFT"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else if (mode_of_payment == "PHONEPE")
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "PHONEPE"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                                }
                                else
                                {
                                    cmd6.Parameters.Add(new SQLiteParameter("@payment_types", "0"));
                                    cmd6.Parameters.Add(new SQLiteParameter("@multi_payment", "0"));
                                }

                                cmd6.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                cmd6.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                cmd6.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                cmd6.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                // paid_amount is bound here as the text "1", whereas the MULTI
                                // statement below writes the literal 1 directly in its SQL.
                                cmd6.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                int count_rows6 = cmd6.ExecuteNonQuery();
                                if (count_rows6 > 0)
                                {
                                    Class1.record_inserted2 = 1;
                                }
                            }
                        }
                        else
                        {
                            // MULTI writes one row per split amount. payment_status and
                            // paid_amount are literals in this SQL, so only six parameters are
                            // bound per row.
                            string sqlMulti = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending',1)";

                            // A split field is skipped only when its text is exactly "0"; an empty
                            // box or "0.00" still produces a row. For example, with card 500, cash
                            // 200 and the other two at "0", two rows are written: CARD 500 and
                            // CASH 200.
                            if (frm.multi_card.Text != "0")
                            {
                                using (SQLiteCommand cmd61 = new SQLiteCommand(sqlMulti, con))
                                {
                                    cmd61.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    cmd61.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                    cmd61.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                                    cmd61.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                    cmd61.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                    cmd61.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    int count_rows6 = cmd61.ExecuteNonQuery();
                                    if (count_rows6 > 0)
                                    {
                                        Class1.record_inserted2 = 1;
                                    }
                                }
                            }

                            // The cash split follows the same rule and gets its own row typed
                            // CASH.
                            if (frm.multi_cash.Text != "0")
                            {
                                using (SQLiteCommand cmd62 = new SQLiteCommand(sqlMulti, con))
                                {
                                    cmd62.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    cmd62.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                    cmd62.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                                    cmd62.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                    cmd62.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                    cmd62.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    int count_rows6 = cmd62.ExecuteNonQuery();
                                    if (count_rows6 > 0)
                                    {
                                        Class1.record_inserted2 = 1;
                                    }
                                }
                            }

                            // The third split field gets its own row under its own payment type
                            // when its text is not "0".
                            if (frm.multi_paytm.Text != "0")
                            {
                                using (SQLiteCommand cmd61 = new SQLiteCommand(sqlMulti, con))
                                {
                                    cmd61.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    cmd61.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                    cmd61.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                                    cmd61.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                    cmd61.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                    cmd61.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    int count_rows6 = cmd61.ExecuteNonQuery();
                                    if (count_rows6 > 0)
                                    {
                                        Class1.record_inserted2 = 1;
                                    }
                                }
                            }

                            // The fourth split field follows the same pattern. Any split row that
                            // affects a row sets record_inserted2.
                            if (frm.multi_Phonepe.Text != "0")
                            {
                                using (SQLiteCommand cmd61 = new SQLiteCommand(sqlMulti, con))
                                {
                                    cmd61.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                    cmd61.Parameters.Add(new SQLiteParameter("@payment_types", "PHONEPE"));
                                    cmd61.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                                    cmd61.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                    cmd61.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                    cmd61.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    int count_rows6 = cmd61.ExecuteNonQuery();
                                    if (count_rows6 > 0)
                                    {
                                        Class1.record_inserted2 = 1;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no advance there is no payment to record, so the payment flag is
                        // set directly and the final check can still pass.
                        Class1.record_inserted2 = 1;
                    }

                }


                // All three flags must equal 1, and a network interface must report that a network
                // is available, before the customer message is composed.
                if (Class1.record_inserted == 1 && Class1.record_inserted1 == 1 && Class1.record_inserted2 == 1)
                {
                    if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                    {
                        // An HttpException raised inside this block sets the inherited IsHttperror
                        // flag to 1.
                        try
                        {
                            using (WebClient client = new WebClient())
                            {
                                // The message combines the customer name, the order number from
                                // textBox46, the delivery picker's display text and time, and
                                // Class1.branch_title.
                                string sms = "Dear " + frm.cust_name.Text + ", your order no " + frm.textBox46.Text + " and the delivery is on " + frm.Delivery_date.Text + " " + frm.Delivery_time.Text + ". We thank you for your order. Regards, Team " + Class1.branch_title;

                                // The URL appends the recipient phone and the message to
                                // Class1.advanceOrder_place_msg_link, with the message URL-encoded
                                // using the ISO-8859-1 encoding.
                                string url = Class1.advanceOrder_place_msg_link + "&to=" + frm.cust_phone.Text + "&message=" + HttpUtility.UrlEncode(sms, Encoding.GetEncoding("ISO-8859-1"));
                            }

                        }
                        catch (HttpException ht)
                        {
                            string abc = ht.ToString();
                            if (abc != null)
                            {
                                IsHttperror = 1;
                            }
                        }
                    }
                }
                con.Close();
            }
        }

    }
}
