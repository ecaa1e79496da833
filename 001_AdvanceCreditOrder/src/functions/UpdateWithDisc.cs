/*
 * Saves an edited order, with its discounts and payment changes, back to the local SQLite
 * database, reading every value from the open main form's controls. Update_disc first reads the
 * bill's latest payment batch and its stored per-mode totals. From the shared Class1 flags
 * ExPayment, presentPayment and multiPayment_changed it derives new split totals and the NEFT
 * amount, then rewrites the product_billdetail row. Next it updates or inserts each grid line in
 * billed_product and blanks lines still flagged edit_status '1'. Finally it records the payment
 * change in payments_details as new rows, reversal pairs or in-place updates, and resets
 * multiPayment_changed to 0.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.Configuration;
using System.Windows.Forms;

using System.Net.Mail;


namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Derives from MainForm, but every control it reads or sets belongs to the live main form
    /// reached through the frm field below, not to this instance.
    /// </summary>
    class UpdateWithDisc : MainForm
    {
        /// <summary>
        /// Runs every statement on one connection with no explicit transaction, so SQLite commits
        /// each UPDATE or INSERT as it executes. An exception part way through leaves the earlier
        /// writes in the database. Class1.presentPayment, ExPayment, multiPayment_changed, the
        /// stored split values and their IDs, bill_id and userid must already be set by the caller.
        /// </summary>
        public void Update_disc()
        {


            // Opens the connection string named localdatabase from the application configuration;
            // the using block disposes the connection when the method leaves it, including on an
            // exception.
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {

                con.Close();
                con.Open();
               


                // Edit time is formatted on a 12-hour clock with an AM/PM designator, and the date
                // as year-month-day, and both are written to product_billdetail as text.
                string start_time = DateTime.Now.ToString("hh:mm tt");
                string current_date = System.DateTime.Now.ToString("yyyy-MM-dd");

                // When more than one radio button in tableLayoutPanel1 is checked, the last one in
                // control order wins; when none is checked, mode_of_payment keeps whatever value
                // it already had.
                foreach (RadioButton mop in frm.tableLayoutPanel1.Controls.OfType<RadioButton>())
                {
                    if (mop.Checked)
                    {
                        mode_of_payment = mop.Text;
                      
                    }
                }

                SQLiteCommand pst1 = con.CreateCommand();
                pst1.CommandType = CommandType.Text;
                // Fetches only the rows of the latest payment batch for this bill, meaning the
                // rows whose paid_amount equals the bill's highest paid_amount. Columns come back
                // in the listed order, so later code uses index 1 for date, 2 for type, 3 for
                // amount, 4 for branch, 5 for bill_id and 6 for user.
                pst1.CommandText = "select payment_id,payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                pst1.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));

                DataTable dtpayment_from_DB = new DataTable();
                SQLiteDataAdapter da5 = new SQLiteDataAdapter(pst1);
                da5.Fill(dtpayment_from_DB);

                SQLiteCommand pst9 = con.CreateCommand();
                pst9.CommandType = CommandType.Text;
                // Yields a single value, the bill's highest paid_amount. When the bill has no
                // payment rows, MAX over nothing still returns one row holding NULL, so the table
                // below always has one row.
                pst9.CommandText = "select max(paid_amount) from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                pst9.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));

                DataTable check_amount = new DataTable();
                SQLiteDataAdapter da9 = new SQLiteDataAdapter(pst9);
                da9.Fill(check_amount);

                int paid_amount = 0;
                // Turns the highest batch number into the next one. If the highest stored value is
                // 3, paid_amount becomes 4. A NULL result reads as an empty string and a 0 result
                // matches the "0" test; both give 1. The value is later written as the paid_amount
                // of new payments_details rows, and some paths also use paid_amount + 1.
                if (check_amount.Rows[0][0].ToString() != "" && check_amount.Rows.Count != 0 && check_amount.Rows[0][0].ToString() != "0")
                {
                    paid_amount = Convert.ToInt32(check_amount.Rows[0][0]) + 1;
                }
                else
                {
                    paid_amount = 1;
                }

                //to update advance
                SQLiteCommand pst10 = con.CreateCommand();
                pst10.CommandType = CommandType.Text;
                // Index 0 is multi_card, 1 multi_cash, 2 multi_paytm, 3 multi_phonepay and 4
                // neft_amount. The branches below read Rows[0], so a product_billdetail row must
                // already exist for this bill_id.
                pst10.CommandText = "SELECT multi_card,multi_cash,multi_paytm,multi_phonepay,neft_amount from product_billdetail where bill_id=@bill_id";
                pst10.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));

                DataTable dtpaymode_from_DB = new DataTable();
                SQLiteDataAdapter da10 = new SQLiteDataAdapter(pst10);
                da10.Fill(dtpaymode_from_DB);

                Double multi_card = 0, multi_cash = 0, multi_paytm = 0, multi_phonepe = 0;
                // Same mode as before, or a switch to MULTI, with a new advance: the amounts entered
                // now are added to the stored totals. For example, a stored card total of 500 plus 200 entered
                // gives 700.
                if ((Class1.ExPayment == Class1.presentPayment || Class1.presentPayment == "MULTI") && Convert.ToDouble(frm.Advance.Text) > 0)
                {
                    multi_card = Convert.ToDouble(dtpaymode_from_DB.Rows[0][0]) + Convert.ToDouble(frm.multi_card.Text);
                    multi_cash = Convert.ToDouble(dtpaymode_from_DB.Rows[0][1]) + Convert.ToDouble(frm.multi_cash.Text);
                    multi_paytm = Convert.ToDouble(dtpaymode_from_DB.Rows[0][2]) + Convert.ToDouble(frm.multi_paytm.Text);
                    multi_phonepe = Convert.ToDouble(dtpaymode_from_DB.Rows[0][3]) + Convert.ToDouble(frm.multi_Phonepe.Text);
                }
                else if (Class1.ExPayment == Class1.presentPayment && frm.Advance.Text == "0" && Class1.multiPayment_changed == 0)
                {
                    // Same mode, no new advance and no change to the split: the stored totals are
                    // carried over unchanged.
                    multi_card = Convert.ToDouble(dtpaymode_from_DB.Rows[0][0]);
                    multi_cash = Convert.ToDouble(dtpaymode_from_DB.Rows[0][1]);
                    multi_paytm = Convert.ToDouble(dtpaymode_from_DB.Rows[0][2]);
                    multi_phonepe = Convert.ToDouble(dtpaymode_from_DB.Rows[0][3]);
                }
                //if no advance and multi payment has changed
                else if (Class1.ExPayment == Class1.presentPayment && frm.Advance.Text == "0" && Class1.multiPayment_changed == 1)
                {

                    // Same mode, no new advance, split edited: the previously entered split
                    // (Class1.multi_*_val) is taken off the stored total and the newly entered
                    // amount is added. With a stored card total of 700, an old card split of 200
                    // and a new entry of 250, the result is 700 - 200 + 250 = 750.
                    Double multi_card_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][0]) - Class1.multi_card_val;
                    Double multi_cash_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][1]) - Class1.multi_cash_val;
                    Double multi_paytm_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][2]) - Class1.multi_paytm_val;
                    Double multi_phonepe_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][3]) - Class1.multi_phonepe_val;

                    multi_card = multi_card_new + Convert.ToDouble(frm.multi_card.Text);
                    multi_cash = multi_cash_new + Convert.ToDouble(frm.multi_cash.Text);
                    multi_paytm = multi_paytm_new + Convert.ToDouble(frm.multi_paytm.Text);
                    multi_phonepe = multi_phonepe_new + Convert.ToDouble(frm.multi_Phonepe.Text);

                }
                else if (Class1.ExPayment != Class1.presentPayment && frm.Advance.Text == "0" && Class1.multiPayment_changed == 1)
                {
                    // Mode changed with no new advance while the split was edited: the amounts
                    // entered now are added to the stored totals with nothing taken off.
                    multi_card = Convert.ToDouble(dtpaymode_from_DB.Rows[0][0]) + Convert.ToDouble(frm.multi_card.Text);
                    multi_cash = Convert.ToDouble(dtpaymode_from_DB.Rows[0][1]) + Convert.ToDouble(frm.multi_cash.Text);
                    multi_paytm = Convert.ToDouble(dtpaymode_from_DB.Rows[0][2]) + Convert.ToDouble(frm.multi_paytm.Text);
                    multi_phonepe = Convert.ToDouble(dtpaymode_from_DB.Rows[0][3]) + Convert.ToDouble(frm.multi_Phonepe.Text);
                }
                else if (Class1.ExPayment == "MULTI" && Class1.presentPayment != "MULTI" && frm.Advance.Text == "0" && Class1.multiPayment_changed == 0)
                {
                    // Switching away from MULTI with no new advance and an unchanged split: for
                    // each type, the amount that Basic_Functions.GroupAmountOfType returns from
                    // the latest-batch rows is taken off the stored total. The form's split boxes
                    // are not read here.
                    Double multi_card_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][0]) - Basic_Functions.GroupAmountOfType(dtpayment_from_DB, "CARD");
                    Double multi_cash_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][1]) - Basic_Functions.GroupAmountOfType(dtpayment_from_DB, "CASH");
                    Double multi_paytm_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][2]) - Basic_Functions.GroupAmountOfType(dtpayment_from_DB, "PAYTM");
                    Double multi_phonepe_new = Convert.ToDouble(dtpaymode_from_DB.Rows[0][3]) - Basic_Functions.GroupAmountOfType(dtpayment_from_DB, "PHONEPE");

                    // If none of the five branches matches, all four totals stay 0. The
                    // zero-advance branches compare Advance.Text with the exact string "0", so any
                    // other spelling of zero (for example "0.00") also leaves the totals at 0.
                    multi_card = multi_card_new;
                    multi_cash = multi_cash_new;
                    multi_paytm = multi_paytm_new;
                    multi_phonepe = multi_phonepe_new;

                }
                //--end


                //check whether the agreement_amount textbox is empty and prevent errors
                double agreement_amt = 0.00;
                if (frm.textBox26.Text == "")
                {
                    agreement_amt = 0.00;
                }
                else
                {
                    // With a new advance, the amount typed in textBox26 is added to the stored
                    // neft_amount: a stored 1000 plus 500 typed gives 1500.
                    if (frm.Advance.Text != "0")
                    {
                        agreement_amt = Convert.ToDouble(dtpaymode_from_DB.Rows[0][4]) + Convert.ToDouble(frm.textBox26.Text);
                    }
                    else
                    {
                        // Without a new advance, a non-empty, non-zero Class1.neft_payment_val
                        // overrides the typed amount; otherwise the textBox26 value is used on its
                        // own. agreement_amt is only written when the present mode is NEFT.
                        if (Class1.neft_payment_val == "" || Class1.neft_payment_val == "0")
                        {
                            agreement_amt = Convert.ToDouble(frm.textBox26.Text);
                        }
                        else
                        {
                            agreement_amt = Convert.ToDouble(Class1.neft_payment_val);
                        }
                    }

                }


                //update query for table product_billdetail
                SQLiteCommand pst = con.CreateCommand();
                pst.CommandType = CommandType.Text;
                // Rewrites every editable column of the bill's product_billdetail row in one
                // statement. The parameters are added below in an order that differs from the SET
                // list, which is fine because SQLite binds them by name.
                pst.CommandText = "UPDATE product_billdetail SET bno=@bno,bill_no=@bill_no,edit_date=@edit_date,edit_time=@edit_time,total_basic_price=@total_basic_price,disc_total_amt=@disc_total_amt,basic_aft_disc=@basic_aft_disc,tax_aft_disc=@tax_aft_disc,total_amount=@total_amount,advance_amount=@advance_amount,balance_amount=@balance_amount,paid_amt=@paid_amt,total_paid_amount=@total_paid_amount,mop=@mop,final_mop=@final_mop,multi_phonepay=@multi_phonepay,multi_cash=@multi_cash,multi_card=@multi_card,multi_paytm=@multi_paytm,cheque_no=@cheque_no,cheque_date=@cheque_date,cheque_bank=@cheque_bank,neft_trans_no=@neft_trans_no,neft_date=@neft_date,neft_amount=@neft_amount,nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by,cust_name=@cust_name,cust_phone=@cust_phone,cust_gst=@cust_gst,cust_address=@cust_address,album_no=@album_no,shape=@shape,remarks=@remarks,ord_edited_by=@ord_edited_by,disc_given_by=@disc_given_by,disc_given_to=@disc_given_to,delivery_date=@delivery_date,delivery_time=@delivery_time,delivery_day=@delivery_day,msg=@msg,ord_remarks=@ord_remarks,user_id=@user_id,branch=@branch,status=@status,refunded_amt=@refunded_amt where bill_id=@bill_id";
                pst.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                pst.Parameters.Add(new SQLiteParameter("@bno", frm.label64.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox46.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@edit_date", current_date));
                pst.Parameters.Add(new SQLiteParameter("@edit_time", start_time));
                pst.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.Total_basic.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@disc_total_amt", frm.Total_disc.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.Total_taxableAmt.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.Total_taxAmt.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox4.Text.ToString()));
                // advance_amount, paid_amt and total_paid_amount all take the same textBox77
                // value.
                pst.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox77.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@balance_amount", Math.Round(Convert.ToDouble(frm.textBox65.Text), 2)));
                pst.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox77.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox77.Text.ToString()));
                //check the present_payment in combination with payments_details for particular bill_id

                if (Class1.presentPayment == "MULTI")
                {
                    // In MULTI mode the four computed split totals are stored, and every cheque,
                    // NEFT and NC field is set to the placeholder "0".
                    pst.Parameters.Add(new SQLiteParameter("@mop", "MULTI"));
                    pst.Parameters.Add(new SQLiteParameter("@final_mop", "MULTI"));
                    pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe));
                    pst.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash));
                    pst.Parameters.Add(new SQLiteParameter("@multi_card", multi_card));
                    pst.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                }
                else if (Class1.presentPayment == "CHEQUE")
                {
                    // Each single-mode branch stores its own detail fields and "0" for the rest.
                    pst.Parameters.Add(new SQLiteParameter("@mop", "CHEQUE"));
                    pst.Parameters.Add(new SQLiteParameter("@final_mop", "CHEQUE"));
                    // After a switch from MULTI the computed split totals are kept on the bill;
                    // for any other earlier mode the split columns are zeroed.
                    if (Class1.ExPayment == "MULTI")
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", multi_card));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm));
                    }
                    else
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                    }
                    // Cheque details come straight from textBox29, dateTimePicker4 and textBox27;
                    // dateTimePicker4.Text is stored in whatever display format the picker uses.
                    pst.Parameters.Add(new SQLiteParameter("@cheque_no", frm.textBox29.Text.ToString()));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_date", frm.dateTimePicker4.Text));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_bank", frm.textBox27.Text.ToString()));
                    pst.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                }
                else if (Class1.presentPayment == "NEFT")
                {
                    pst.Parameters.Add(new SQLiteParameter("@mop", "NEFT"));
                    pst.Parameters.Add(new SQLiteParameter("@final_mop", "NEFT"));
                    if (Class1.ExPayment == "MULTI")
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", multi_card));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm));
                    }
                    else
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                    }
                    pst.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.textBox28.Text.ToString()));
                    pst.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker3.Text.ToString()));
                    // This is the only place agreement_amt is written; every other mode stores "0"
                    // for neft_amount.
                    pst.Parameters.Add(new SQLiteParameter("@neft_amount", agreement_amt));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));

                }
                else if (Class1.presentPayment == "NC")
                {
                    pst.Parameters.Add(new SQLiteParameter("@mop", "NC"));
                    pst.Parameters.Add(new SQLiteParameter("@final_mop", "NC"));
                    if (Class1.ExPayment == "MULTI")
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", multi_card));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm));
                    }
                    else
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                    }
                    pst.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                    // An NC bill stores the customer name and phone from textBox12 and textBox14,
                    // and the approver is the text of radioButton15 if it is checked and otherwise
                    // the text of radioButton16.
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.textBox12.Text.ToString()));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.textBox14.Text.ToString()));
                    if (frm.radioButton15.Checked)
                    {
                        pst.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton15.Text.ToString()));
                    }
                    else
                    {
                        pst.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton16.Text.ToString()));
                    }
                }
                else
                {
                    // An empty mode is stored as "0". The assignment changes the shared
                    // Class1.presentPayment, so the ExPayment/presentPayment comparisons further
                    // down see "0" rather than an empty string.
                    if (Class1.presentPayment == "")
                    {
                        Class1.presentPayment = "0";
                    }
                    // Any mode not handled above (for example CASH or CARD) is written as is to
                    // both mop and final_mop.
                    pst.Parameters.Add(new SQLiteParameter("@mop", Class1.presentPayment));
                    pst.Parameters.Add(new SQLiteParameter("@final_mop", Class1.presentPayment));
                    if (Class1.ExPayment == "MULTI")
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", multi_card));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm));
                    }
                    else
                    {
                        pst.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                        pst.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                    }
                    pst.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                    pst.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                }
                //---end mode_of_payment

                pst.Parameters.Add(new SQLiteParameter("@cust_name", frm.cust_name.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@cust_phone", frm.cust_phone.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@cust_gst", frm.cust_GST.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox8.Text.ToString()));

                // Optional text fields left empty or holding "-" are stored as "0"; the same rule
                // is applied to shape, remarks and message below.
                if (frm.Album_no.Text == "-" || frm.Album_no.Text == "")
                {
                    pst.Parameters.Add(new SQLiteParameter("@album_no", "0"));
                }
                else
                {
                    pst.Parameters.Add(new SQLiteParameter("@album_no", frm.Album_no.Text.ToString()));
                }

                if (frm.Shape.Text == "-" || frm.Shape.Text == "")
                {
                    pst.Parameters.Add(new SQLiteParameter("@shape", "0"));
                }
                else
                {
                    pst.Parameters.Add(new SQLiteParameter("@shape", frm.Shape.Text.ToString()));
                }
                if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                {
                    pst.Parameters.Add(new SQLiteParameter("@remarks", "0"));
                }
                else
                {
                    pst.Parameters.Add(new SQLiteParameter("@remarks", frm.Remarks.Text.ToString()));
                }


                // The user shown in Ord_takenby is recorded as the editor of the order.
                pst.Parameters.Add(new SQLiteParameter("@ord_edited_by", frm.Ord_takenby.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@disc_given_by", frm.textBox1.Text));//give authorised name
                // disc_given_to always repeats the customer name.
                pst.Parameters.Add(new SQLiteParameter("@disc_given_to", frm.cust_name.Text.ToString()));
                // The delivery date is stored as year-month-day, and the weekday name (such as
                // Monday) comes from the same DateTimePicker value.
                pst.Parameters.Add(new SQLiteParameter("@delivery_date", frm.Delivery_date.Value.ToString("yyyy-MM-dd")));
                pst.Parameters.Add(new SQLiteParameter("@delivery_time", frm.Delivery_time.Text.ToString()));
                pst.Parameters.Add(new SQLiteParameter("@delivery_day", frm.Delivery_date.Value.DayOfWeek.ToString()));
                if (frm.Message.Text == "-" || frm.Message.Text == "")
                {
                    pst.Parameters.Add(new SQLiteParameter("@msg", "0"));
                }
                else
                {
                    pst.Parameters.Add(new SQLiteParameter("@msg", frm.Message.Text.ToString()));
                }
                // ord_remarks reads the same Remarks box as remarks, so both columns receive the
                // same value.
                if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                {
                    pst.Parameters.Add(new SQLiteParameter("@ord_remarks", "0"));
                }
                else
                {
                    pst.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.Remarks.Text.ToString()));
                }

                pst.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                pst.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text.ToString()));
                // Every edit resets the bill's status to pending.
                pst.Parameters.Add(new SQLiteParameter("@status", "pending"));
                // A negative balance means more has been paid than is owed, so its absolute value
                // is stored as the refund: a balance of -150 gives refunded_amt 150. Zero or a
                // positive balance stores "0".
                if (Convert.ToDouble(frm.textBox65.Text) < 0)
                {
                    Double refund_amt = 0;
                    refund_amt = -1 * Convert.ToDouble(frm.textBox65.Text);
                    pst.Parameters.Add(new SQLiteParameter("@refunded_amt", refund_amt));
                }
                else
                {
                    pst.Parameters.Add(new SQLiteParameter("@refunded_amt", "0"));
                }
                // product_billdetail is written before any billed_product or payments_details
                // change, so a later failure leaves the bill header already updated.
                pst.ExecuteNonQuery();

                //end table product_billdetail

                //to insert the billed product

                //insert the billed item in sqlite database
                SQLiteCommand pst2 = con.CreateCommand();
                // One command object is reused for every grid row; its text is replaced and its
                // parameters are cleared after each execution.
                pst2.CommandType = CommandType.Text;



                // Each grid row is matched to stored lines of this bill by product id (Column1):
                // matching lines are updated in place, and a row with no match is inserted as a
                // new line.
                foreach (DataGridViewRow row in frm.dataGridView1.Rows)
                {
                    // The SELECT runs once through ExecuteNonQuery and again through the adapter's
                    // Fill; only the rows loaded by Fill are used.
                    SQLiteCommand pstdt = new SQLiteCommand("select * from billed_product where pr_id=@pr_id and bill_id=@bill_id", con);
                    pstdt.Parameters.Add(new SQLiteParameter("@pr_id", row.Cells["Column1"].Value?.ToString()));
                    pstdt.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                    pstdt.ExecuteNonQuery();
                    SQLiteDataAdapter dtda = new SQLiteDataAdapter(pstdt);
                    DataTable dtdtrec = new DataTable();
                    dtda.Fill(dtdtrec);
                    if (dtdtrec.Rows.Count != 0)
                    {
                        for (int j = 0; j < dtdtrec.Rows.Count; j++)
                        {
                            // Only a fetched line whose value at column index 25 equals the grid
                            // row's product id is updated; the target row is chosen by its key at
                            // index 0, bill_pr_id.
                            if (Convert.ToInt32(row.Cells["Column1"].Value) == Convert.ToInt32(dtdtrec.Rows[j][25]))
                            {
                                int prid = Convert.ToInt32(row.Cells["Column1"].Value);
                                int billpr = Convert.ToInt32(dtdtrec.Rows[j][0]);
                                // The row key is added to the SQL as text, while every field value
                                // goes in as a named parameter.
                                pst2.CommandText = "UPDATE  billed_product SET product_name=@product_name,uom=@uom,quantity=@quantity,pc_qty=@pc_qty,basic_rate=@basic_rate,basic_price=@basic_price,price=@price,disc_per=@disc_per,disc_amount=@disc_amount,item_taxable_amt=@item_taxable_amt,tax_percentage=@tax_percentage,sgst_tax=@sgst_tax,cgst_tax=@cgst_tax,item_tax_amt=@item_tax_amt,sgst_base_tax_amt=@sgst_base_tax_amt,sgst_tax_amount=@sgst_tax_amount,cgst_base_tax_amt=@cgst_base_tax_amt,cgst_tax_amount=@cgst_tax_amount,total_price=@total_price,bill_status=@bill_status,pr_id=@pr_id,cat_name=@cat_name,bill_id=@bill_id,edit_status=@edit_status,disc_type=@disc_type,sd_status=@sd_status,product_no=@product_no  where bill_pr_id=" + billpr.ToString();
                                pst2.Parameters.Add(new SQLiteParameter("@product_name", row.Cells["Column2"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@uom", row.Cells["Column6"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@quantity", row.Cells["Column4"].Value));
                                // pc_qty is always written as 1 whatever the grid holds.
                                pst2.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                                pst2.Parameters.Add(new SQLiteParameter("@basic_rate", row.Cells["Column3"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@basic_price", row.Cells["Column5"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@price", row.Cells["Column44"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@disc_per", row.Cells["Column46"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@disc_amount", row.Cells["Column39"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@item_taxable_amt", row.Cells["Column38"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@tax_percentage", row.Cells["Column7"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@sgst_tax", row.Cells["Column34"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@cgst_tax", row.Cells["Column35"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@item_tax_amt", row.Cells["Column40"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", row.Cells["Column36"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", row.Cells["Column41"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", row.Cells["Column37"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", row.Cells["Column42"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@total_price", row.Cells["Column43"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                                pst2.Parameters.Add(new SQLiteParameter("@pr_id", row.Cells["Column1"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@cat_name", row.Cells["Column45"].Value));
                                pst2.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                                // Writing edit_status '0' here keeps this line out of the blanking
                                // step after the loop, which only touches lines still marked '1'.
                                pst2.Parameters.Add(new SQLiteParameter("@edit_status", "0"));
                                pst2.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                                // The discount type comes from the first checked option, in the
                                // order custom, category, flat; if none is checked it is "0". The
                                // same choice applies to every line of the bill.
                                if (frm.Custom_disc.Checked)
                                {
                                    pst2.Parameters.Add(new SQLiteParameter("@disc_type", "CUSTOM"));
                                }
                                else if (frm.cat_disc.Checked)
                                {
                                    pst2.Parameters.Add(new SQLiteParameter("@disc_type", "CAT"));
                                }
                                else if (frm.Flat_disc.Checked)
                                {
                                    pst2.Parameters.Add(new SQLiteParameter("@disc_type", "FLAT"));
                                }
                                else
                                {
                                    pst2.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                                }
                                pst2.Parameters.Add(new SQLiteParameter("@product_no", row.Cells["product_no"].Value));

                                pst2.ExecuteNonQuery();
                                // Clearing the parameters is required because the same command is
                                // reused; without it the next row would add a second parameter of
                                // the same name to the list.
                                pst2.Parameters.Clear();
                            }
                        }
                    }
                    else
                    {
                        // New lines also store hsn_code from Column14, a column the update path
                        // above leaves unchanged. edit_status is not in the column list, so it
                        // takes whatever the table gives it.
                        pst2.CommandText = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,disc_type,hsn_code,sd_status,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@disc_type,@hsn_code,@sd_status,@product_no)";
                        pst2.Parameters.Add(new SQLiteParameter("@product_name", row.Cells["Column2"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@uom", row.Cells["Column6"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@quantity", row.Cells["Column4"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                        pst2.Parameters.Add(new SQLiteParameter("@basic_rate", row.Cells["Column3"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@basic_price", row.Cells["Column5"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@price", row.Cells["Column44"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@disc_per", row.Cells["Column46"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@disc_amount", row.Cells["Column39"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@item_taxable_amt", row.Cells["Column38"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@tax_percentage", row.Cells["Column7"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@sgst_tax", row.Cells["Column34"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@cgst_tax", row.Cells["Column35"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@item_tax_amt", row.Cells["Column40"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", row.Cells["Column36"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", row.Cells["Column41"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", row.Cells["Column37"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", row.Cells["Column42"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@total_price", row.Cells["Column43"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                        pst2.Parameters.Add(new SQLiteParameter("@pr_id", row.Cells["Column1"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@cat_name", row.Cells["Column45"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                        if (frm.Custom_disc.Checked)
                        {
                            pst2.Parameters.Add(new SQLiteParameter("@disc_type", "CUSTOM"));
                        }
                        else if (frm.cat_disc.Checked)
                        {
                            pst2.Parameters.Add(new SQLiteParameter("@disc_type", "CAT"));
                        }
                        else if (frm.Flat_disc.Checked)
                        {
                            pst2.Parameters.Add(new SQLiteParameter("@disc_type", "FLAT"));
                        }
                        else
                        {
                            pst2.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                        }
                        pst2.Parameters.Add(new SQLiteParameter("@hsn_code", row.Cells["Column14"].Value));
                        pst2.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                        pst2.Parameters.Add(new SQLiteParameter("@product_no", row.Cells["product_no"].Value));

                        pst2.ExecuteNonQuery();
                        pst2.Parameters.Clear();
                    }


                }

                // Runs after the grid loop, so it finds only the bill's lines still flagged
                // edit_status '1', that is, those no grid row matched in this pass.
                SQLiteCommand pst8 = new SQLiteCommand("select * from billed_product where bill_id=@bill_id and edit_status='1'", con);
                pst8.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                pst8.ExecuteNonQuery();
                SQLiteDataAdapter da = new SQLiteDataAdapter(pst8);
                DataTable dtrec = new DataTable();
                da.Fill(dtrec);
                if (dtrec != null)
                {
                    // With no flagged lines the loop body never runs and nothing is blanked.
                    for (int k = 0; k < dtrec.Rows.Count; k++)
                    {
                        int billid = Convert.ToInt32(dtrec.Rows[k][0]);
                        SQLiteCommand pst28 = con.CreateCommand();
                        pst28.CommandType = CommandType.Text;
                        // Each flagged line is kept as a row but its product, price and tax fields
                        // are reset to '0', so it no longer adds to the bill. The WHERE clause
                        // covers all flagged lines of the bill at once, so later iterations repeat
                        // the same update.
                        pst28.CommandText = "UPDATE billed_product SET product_name='0',uom='0',quantity='0',pc_qty='0',basic_rate='0',basic_price='0',price='0',disc_per='0',disc_amount='0',item_taxable_amt='0',tax_percentage='0',sgst_tax='0',cgst_tax='0',item_tax_amt='0',sgst_base_tax_amt='0',sgst_tax_amount='0',cgst_base_tax_amt='0',cgst_tax_amount='0',total_price='0',bill_status='0',pr_id='0',cat_name='0',disc_type='0',hsn_code='0',sd_status='running',product_no='0' where bill_id=@bill_id and edit_status='1'";
                        // The bill id is read from column index 24 of the fetched row.
                        pst28.Parameters.Add(new SQLiteParameter("@bill_id", dtrec.Rows[k][24]));
                        pst28.ExecuteNonQuery();
                    }
                }
                //end--


                //INSERT THE PAYMENT MODE WHEN ADVANCE EXISTS AFTER PAYMENT UPDATION
                if (Convert.ToDouble(frm.textBox77.Text) > Convert.ToDouble(frm.textBox76.Text) && frm.Advance.Text != "0")
                {



                    // This block runs only when the total paid in textBox77 exceeds textBox76 and
                    // a new advance was entered. A non-MULTI advance becomes one payments_details
                    // row of the present type with the advance amount, stamped with today's date
                    // and the new batch number paid_amount.
                    if (Class1.presentPayment != "MULTI")
                    {
                        SQLiteCommand pst3 = con.CreateCommand();
                        pst3.CommandType = CommandType.Text;
                        pst3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                        pst3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                        pst3.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                        pst3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                        pst3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                        pst3.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                        pst3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                        pst3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                        pst3.Parameters.Add(new SQLiteParameter("@paid_amount", paid_amount));
                        pst3.ExecuteNonQuery();
                    }
                    else
                    {
                        // In MULTI mode each split box that does not hold exactly "0" becomes its
                        // own row. All of these rows share one batch number, so the next edit
                        // reads them back together as the latest batch.
                        if (frm.multi_card.Text != "0")
                        {
                            SQLiteCommand pstmch = con.CreateCommand();
                            pstmch.CommandType = CommandType.Text;
                            // Date, bill id, user id and batch number are built into the SQL text;
                            // only the amount and branch are parameters. Here the bill id comes
                            // from Class1.bill_id, while the bill header used label78.
                            pstmch.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CARD',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_amount.ToString() + ")";
                            pstmch.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                            pstmch.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            pstmch.ExecuteNonQuery();
                        }

                        if (frm.multi_cash.Text != "0")
                        {
                            SQLiteCommand pstmch = con.CreateCommand();
                            pstmch.CommandType = CommandType.Text;
                            pstmch.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CASH',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_amount.ToString() + ")";
                            pstmch.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                            pstmch.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            pstmch.ExecuteNonQuery();
                        }

                        if (frm.multi_paytm.Text != "0")
                        {
                            SQLiteCommand pstmch = con.CreateCommand();
                            pstmch.CommandType = CommandType.Text;
                            pstmch.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PAYTM',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_amount.ToString() + ")";
                            pstmch.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                            pstmch.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            pstmch.ExecuteNonQuery();
                        }

                        if (frm.multi_Phonepe.Text != "0")
                        {
                            SQLiteCommand pstmch = con.CreateCommand();
                            pstmch.CommandType = CommandType.Text;
                            pstmch.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PHONEPE',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_amount.ToString() + ")";
                            pstmch.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                            pstmch.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            pstmch.ExecuteNonQuery();
                        }

                    }
                }

                else
                {
                    // Without a qualifying new advance, the payment history is adjusted instead. A
                    // changed mode is handled by reversal rows, and an unchanged mode by updating
                    // the latest-batch rows in place.
                    if (Class1.ExPayment != Class1.presentPayment)
                    {
                        // Single mode to a different single mode: each old row is cancelled and
                        // re-entered under the new type.
                        if (Class1.presentPayment != "MULTI" && Class1.ExPayment != "MULTI")
                        {
                            //to insert the payment

                            foreach (DataRow exrec in dtpayment_from_DB.Rows)
                            {
                                SQLiteCommand pst1n = con.CreateCommand();
                                pst1n.CommandType = CommandType.Text;
                                // The reversal row repeats the old row's date, type, branch, bill
                                // and user with the amount negated, in batch paid_amount. If the
                                // batch was 4 and the old row was CASH 500, this writes CASH -500
                                // in batch 4.
                                Double payamt = -1 * Convert.ToDouble(exrec[3]);
                                pst1n.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                pst1n.Parameters.Add(new SQLiteParameter("@payment_date", exrec[1].ToString()));
                                pst1n.Parameters.Add(new SQLiteParameter("@payment_types", exrec[2].ToString()));
                                pst1n.Parameters.Add(new SQLiteParameter("@multi_payment", payamt));
                                pst1n.Parameters.Add(new SQLiteParameter("@branch", exrec[4].ToString()));
                                pst1n.Parameters.Add(new SQLiteParameter("@bill_id", exrec[5]));
                                pst1n.Parameters.Add(new SQLiteParameter("@user_name", exrec[6].ToString()));
                                pst1n.ExecuteNonQuery();

                                // The replacement row goes into the following batch, paid_amount +
                                // 1, so it forms the newest batch that the next edit reads back.
                                int paid_new = paid_amount + 1;

                                SQLiteCommand pst11n = con.CreateCommand();
                                pst11n.CommandType = CommandType.Text;
                                pst11n.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_new.ToString() + ")";
                                pst11n.Parameters.Add(new SQLiteParameter("@payment_date", exrec[1].ToString()));
                                pst11n.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                                // The replacement keeps the old amount and date but takes the
                                // present type; continuing the example, CARD 500 in batch 5 when
                                // the present mode is CARD.
                                pst11n.Parameters.Add(new SQLiteParameter("@multi_payment", exrec[3]));
                                pst11n.Parameters.Add(new SQLiteParameter("@branch", exrec[4].ToString()));
                                pst11n.Parameters.Add(new SQLiteParameter("@bill_id", exrec[5]));
                                pst11n.Parameters.Add(new SQLiteParameter("@user_name", exrec[6].ToString()));
                                pst11n.ExecuteNonQuery();
                            }
                        }
                        // Single mode to MULTI: every old row is reversed first, then one row is
                        // written for each split box that does not hold exactly "0".
                        if (Class1.presentPayment == "MULTI" && Class1.ExPayment != "MULTI")
                        {
                            // Any exception inside this try is caught and ignored, and execution
                            // continues with the next block; rows already inserted stay in the
                            // database.
                            try
                            {

                                foreach (DataRow exrec in dtpayment_from_DB.Rows)
                                {
                                    SQLiteCommand pst1n = con.CreateCommand();
                                    pst1n.CommandType = CommandType.Text;
                                    // Reversal rows negate the stored amount and go into batch
                                    // paid_amount, as in the single-to-single path.
                                    Double payamt = -1 * Convert.ToDouble(exrec[3]);
                                    pst1n.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                    pst1n.Parameters.Add(new SQLiteParameter("@payment_date", exrec[1].ToString()));
                                    pst1n.Parameters.Add(new SQLiteParameter("@payment_types", exrec[2].ToString()));
                                    pst1n.Parameters.Add(new SQLiteParameter("@multi_payment", payamt));
                                    pst1n.Parameters.Add(new SQLiteParameter("@branch", exrec[4].ToString()));
                                    pst1n.Parameters.Add(new SQLiteParameter("@bill_id", exrec[5]));
                                    pst1n.Parameters.Add(new SQLiteParameter("@user_name", exrec[6].ToString()));
                                    pst1n.ExecuteNonQuery();
                                }





                                    // These split inserts run once, after all old rows have been
                                    // reversed.
                                    if (frm.multi_card.Text != "0")
                                    {
                                        // All split rows use paid_amount + 1, so after reversals
                                        // in batch N the new split forms batch N + 1.
                                        int paid_new_card = paid_amount + 1;
                                        SQLiteCommand pstmch2 = con.CreateCommand();
                                        pstmch2.CommandType = CommandType.Text;
                                        pstmch2.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CARD',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_new_card.ToString() + ")";
                                        pstmch2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                                        pstmch2.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        pstmch2.ExecuteNonQuery();
                                    }

                                    if (frm.multi_cash.Text != "0")
                                    {
                                        int paid_new_cash = paid_amount + 1;
                                        SQLiteCommand pstmch3 = con.CreateCommand();
                                        pstmch3.CommandType = CommandType.Text;
                                        pstmch3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CASH',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_new_cash.ToString() + ")";
                                        pstmch3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                                        pstmch3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        pstmch3.ExecuteNonQuery();
                                    }

                                    if (frm.multi_paytm.Text != "0")
                                    {
                                        int paid_new_paytm = paid_amount + 1;
                                        SQLiteCommand pstmch4 = con.CreateCommand();
                                        pstmch4.CommandType = CommandType.Text;
                                        pstmch4.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PAYTM',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_new_paytm.ToString() + ")";
                                        pstmch4.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                                        pstmch4.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        pstmch4.ExecuteNonQuery();
                                    }

                                    if (frm.multi_Phonepe.Text != "0")
                                    {
                                        int paid_new_Phonepe = paid_amount + 1;
                                        SQLiteCommand pstmch5 = con.CreateCommand();
                                        pstmch5.CommandType = CommandType.Text;
                                        pstmch5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PHONEPE',@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_new_Phonepe.ToString() + ")";
                                        pstmch5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                                        pstmch5.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        pstmch5.ExecuteNonQuery();
                                    }

                            }
                            catch (Exception)
                            {

                            }
                        }

                        // MULTI to a single mode: the old split rows are reversed inside the loop,
                        // and one new row is added after it. Exceptions here are also caught and
                        // ignored.
                        try
                        {
                            foreach (DataRow exrec in dtpayment_from_DB.Rows)
                            {
                                // The condition does not depend on the row, so either every
                                // latest-batch row is reversed or none is.
                                if (Class1.presentPayment != "MULTI" && Class1.ExPayment == "MULTI")
                                {
                                    SQLiteCommand pst1n = con.CreateCommand();
                                    pst1n.CommandType = CommandType.Text;
                                    Double payamt = -1 * Convert.ToDouble(exrec[3]);
                                    pst1n.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                    pst1n.Parameters.Add(new SQLiteParameter("@payment_date", exrec[1].ToString()));
                                    pst1n.Parameters.Add(new SQLiteParameter("@payment_types", exrec[2].ToString()));
                                    pst1n.Parameters.Add(new SQLiteParameter("@multi_payment", payamt));
                                    pst1n.Parameters.Add(new SQLiteParameter("@branch", exrec[4].ToString()));
                                    pst1n.Parameters.Add(new SQLiteParameter("@bill_id", exrec[5]));
                                    pst1n.Parameters.Add(new SQLiteParameter("@user_name", exrec[6].ToString()));
                                    pst1n.ExecuteNonQuery();
                                }
                            }

                            if (Class1.presentPayment != "MULTI" && Class1.ExPayment == "MULTI")
                            {
                                // The single replacement row goes into batch paid_amount + 1 with
                                // today's date and the present type.
                                int paid_new_cash_lp = paid_amount + 1;
                                SQLiteCommand pst11n = con.CreateCommand();
                                pst11n.CommandType = CommandType.Text;
                                pst11n.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "',@payment_types,@multi_payment,@branch," + Class1.bill_id.ToString() + "," + Class1.userid.ToString() + ",'pending'," + paid_new_cash_lp.ToString() + ")";
                                pst11n.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                                // Its amount comes from lp_advance, not from the old rows'
                                // amounts.
                                pst11n.Parameters.Add(new SQLiteParameter("@multi_payment", frm.lp_advance.Text));
                                pst11n.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                pst11n.ExecuteNonQuery();

                            }
                        }
                        catch
                        {

                        }
                    }
                    // Same mode as before: no new rows are added, and the latest-batch rows are
                    // rewritten in place.
                    if (Class1.ExPayment == Class1.presentPayment)
                    {
                        // For a single mode, each latest-batch row keeps its amount and date; only
                        // its type is set to the present mode and its status reset to pending.
                        if (Class1.presentPayment != "MULTI")
                        {
                            foreach (DataRow exrec in dtpayment_from_DB.Rows)
                            {
                                SQLiteCommand pst1n = con.CreateCommand();
                                pst1n.CommandType = CommandType.Text;
                                // The row is chosen by payment_id read from index 0 of the fetched
                                // row and appended to the SQL as text.
                                pst1n.CommandText = "update payments_details SET payment_types = @payment_types,payment_status='pending' where payment_id =" + exrec[0].ToString();
                                pst1n.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                                pst1n.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // For MULTI, the loop body does not read exrec; it rewrites the rows
                            // whose ids are held in Class1.multi_*ID once per latest-batch row,
                            // and does nothing when that batch is empty.
                            foreach (DataRow exrec in dtpayment_from_DB.Rows)
                            {
                                // An id of 0 means no stored row for that type, so its update is
                                // skipped. Otherwise that row gets today's date, the current user
                                // and the amount now in the matching split box.
                                if (Class1.multi_cardID != 0)
                                {
                                    SQLiteCommand pstmch1 = con.CreateCommand();
                                    pstmch1.CommandType = CommandType.Text;
                                    pstmch1.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='CARD',multi_payment=@multi_payment,user_name='" + Class1.userid.ToString() + "',payment_status='pending' where payment_id=" + Class1.multi_cardID.ToString();
                                    pstmch1.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                                    pstmch1.ExecuteNonQuery();
                                }
                                if (Class1.multi_cashID != 0)
                                {
                                    SQLiteCommand pstmch2 = con.CreateCommand();
                                    pstmch2.CommandType = CommandType.Text;
                                    pstmch2.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='CASH',multi_payment=@multi_payment,user_name='" + Class1.userid.ToString() + "',payment_status='pending' where payment_id=" + Class1.multi_cashID.ToString();
                                    pstmch2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                                    pstmch2.ExecuteNonQuery();
                                }
                                if (Class1.multi_paytmID != 0)
                                {
                                    SQLiteCommand pstmch3 = con.CreateCommand();
                                    pstmch3.CommandType = CommandType.Text;
                                    pstmch3.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='PAYTM',multi_payment=@multi_payment,user_name='" + Class1.userid.ToString() + "',payment_status='pending' where payment_id=" + Class1.multi_paytmID.ToString();
                                    pstmch3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                                    pstmch3.ExecuteNonQuery();
                                }
                                if (Class1.multi_phonepeID != 0)
                                {
                                    SQLiteCommand pstmch4 = con.CreateCommand();
                                    pstmch4.CommandType = CommandType.Text;
                                    pstmch4.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='PHONEPE',multi_payment=@multi_payment,user_name='" + Class1.userid.ToString() + "',payment_status='pending' where payment_id=" + Class1.multi_phonepeID.ToString();
                                    pstmch4.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                                    pstmch4.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }



                // Once the connection block ends, the method clears Class1.multiPayment_changed to
                // 0, so the next edit starts as if the split were unchanged.
                con.Close();
            }
            //update multiPayment changedinto 0
            Class1.multiPayment_changed = 0;
        }

        /// <summary>
        /// Resolved once, when an UpdateWithDisc is constructed, by looking up the open form named
        /// MainForm; the object therefore has to be created while that form is open, and every frm
        /// access in Update_disc depends on it.
        /// </summary>
        MainForm frm = (MainForm)Application.OpenForms["MainForm"];
    }
}
