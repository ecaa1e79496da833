/*
 * Saves an edit of an existing advance order from the open MainForm to the local SQLite database,
 * then sends a change notice over HTTP. combo_Update reads the bill's latest payment group and its
 * stored split totals, and works out new card, cash, paytm and phonepe totals from Class1's mode
 * fields and the form's boxes. It then rewrites the product_billdetail row, updates or inserts one
 * billed_product row per grid row, blanks rows still flagged edit_status '1', and adds, reverses
 * or edits payments_details rows. The Class1 static fields must be set before the call. No
 * transaction wraps the statements, so each one is committed as it runs.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Text;
using System.Configuration;
using System.Windows.Forms;
using System.Web;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Every form value is read through frm, the MainForm instance already open, and not through
    /// the controls this object inherits by deriving from MainForm.
    /// </summary>
    class Combo_Update : MainForm
    {
        /// <summary>
        /// The form is looked up by its Name when this object is constructed. If no open form has
        /// the name "MainForm", frm is null, and the first frm access inside combo_Update throws.
        /// The outer catch then shows that exception in a message box.
        /// </summary>
        MainForm frm = (MainForm)System.Windows.Forms.Application.OpenForms["MainForm"];
        public void combo_Update()
        {

            // An exception anywhere in the database part ends the method with a message box. The
            // HTTP notice is skipped in that case, because it comes after the using block inside
            // this same try.
            try
            {
                // The connection string comes from the "localdatabase" configuration entry. If
                // that entry is missing, the indexer returns null and the .ConnectionString access
                // throws before any statement runs.
                using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    // Takes the text of the checked radio button in tableLayoutPanel14. If several
                    // were checked, the last one in control order would win. If none is checked,
                    // mode_of_payment keeps whatever value it held before.
                    foreach (var rdbtn in frm.tableLayoutPanel14.Controls.OfType<RadioButton>())
                    {
                        if (rdbtn.Checked)
                        {
                            mode_of_payment = rdbtn.Text;
                        }
                    }

                    // The hh pattern gives a 12-hour clock with an AM/PM marker, so 14:05 becomes
                    // "02:05 PM", with the marker text following the current culture. These two
                    // strings become edit_time and edit_date on the header row.
                    string time = DateTime.Now.ToString("hh:mm tt");
                    string pdate = DateTime.Now.ToString("yyyy-MM-dd");
                    con.Close();
                    // This one open connection serves every command and adapter below, and the
                    // using block disposes it at the end.
                    con.Open();                    
                    SQLiteCommand cmd1 = con.CreateCommand();
                    cmd1.CommandType = CommandType.Text;
                    // Loads the bill's latest payment group. Here paid_amount holds a group
                    // number, not money: the inserts below write maxid or maxid + 1 into it and
                    // put the amount in multi_payment. If a bill's rows carry groups 1, 2 and 2,
                    // only the two group-2 rows come back. Later code reads dt by position: 0
                    // payment_id, 1 date, 2 type, 3 amount, 4 branch, 5 bill_id, 6 user.
                    cmd1.CommandText = "select payment_id,payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                    // One named parameter fills both @bill_id placeholders, in the outer query and
                    // in the subquery, with the same bill_id text.
                    cmd1.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    DataTable dt = new DataTable();
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd1);
                    // The adapter runs cmd1 on the connection that is already open and leaves it
                    // open for the commands that follow.
                    sda.Fill(dt);

                    SQLiteCommand db = con.CreateCommand();
                    db.CommandType = CommandType.Text;
                    // Fetches the highest group number itself. An aggregate with no matching rows
                    // still returns one row. That row holds DBNull, whose ToString is an empty
                    // string.
                    db.CommandText = "select max(paid_amount) from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                    db.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    DataTable max_dt = new DataTable();
                    SQLiteDataAdapter da = new SQLiteDataAdapter(db);
                    da.Fill(max_dt);

                    int maxid = 0;
                    // The next group number is the highest plus one, or 1 when the bill has no
                    // payments yet or its highest group is 0. For example, a highest group of 3
                    // gives maxid 4. Reversal rows below use maxid and replacement rows use maxid
                    // + 1. Reading Rows[0] before checking Rows.Count relies on MAX always
                    // returning a row.
                    if (max_dt.Rows[0][0].ToString() != "" && max_dt.Rows.Count != 0 && max_dt.Rows[0][0].ToString() != "0")
                    {
                        maxid = Convert.ToInt32(max_dt.Rows[0][0]) + 1;
                    }

                    else { maxid = 1; }

                    /////////////////////////// BILLED PRODUCT DETAILS /////////////////////////////////////////////////////

                    SQLiteCommand cmd2 = con.CreateCommand();
                    cmd2.CommandType = CommandType.Text;
                    // Reads the bill's stored running totals, by position: card, cash, paytm,
                    // phonepay and neft. Every branch below that reads dt1.Rows[0] needs this
                    // product_billdetail row to exist, or it throws IndexOutOfRangeException.
                    cmd2.CommandText = "SELECT multi_card,multi_cash,multi_paytm,multi_phonepay,neft_amount from product_billdetail where bill_id=@bill_id";
                    cmd2.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    DataTable dt1 = new DataTable();
                    SQLiteDataAdapter sda1 = new SQLiteDataAdapter(cmd2);
                    sda1.Fill(dt1);
                    // If none of the branches below matches, all four amounts stay 0. For example,
                    // leaving MULTI for a single mode with an advance above zero skips every
                    // branch, because the MULTI-to-single branch needs CAdvance "0". Since
                    // combo_ExPayment is MULTI, those zeros are then written into the split
                    // columns.
                    double c_card_amt = 0; double c_cash_amt = 0; double c_paytm_amt = 0; double c_phonepe_amt = 0;

                    ///////////////////// SPLIT UP PAYMENPT AMT CART =====> CART
                    if ((Class1.combo_ExPayment == Class1.combo_presentPayment || Class1.combo_presentPayment == "MULTI") && Convert.ToDouble(frm.CAdvance.Text) > 0)
                    {

                        // Same mode, or a switch to MULTI, and a new advance above zero: the newly entered split amounts
                        // are added on top of the stored totals. For example, stored card 500 plus
                        // 200 entered gives 700. dt1 must hold a row for this bill, or Rows[0]
                        // throws.
                        c_card_amt = Convert.ToDouble(dt1.Rows[0][0]) + Convert.ToDouble(frm.c_multi_card.Text);
                        c_cash_amt = Convert.ToDouble(dt1.Rows[0][1]) + Convert.ToDouble(frm.c_multi_cash.Text);
                        c_paytm_amt = Convert.ToDouble(dt1.Rows[0][2]) + Convert.ToDouble(frm.c_multi_paytm.Text);
                        c_phonepe_amt = Convert.ToDouble(dt1.Rows[0][3]) + Convert.ToDouble(frm.c_multi_phonePe.Text);
                    }
                    else if ((Class1.combo_ExPayment == Class1.combo_presentPayment) && (frm.CAdvance.Text == "0") && Class1.combo_multiPayment_changed == 0)
                    {
                        // Here combo_ExPayment equals combo_presentPayment, the CAdvance text is
                        // exactly "0", and no split change is flagged, so the stored totals are
                        // carried over unchanged. The test compares strings, so "0.00" in CAdvance
                        // does not count as zero here.
                        c_card_amt = Convert.ToDouble(dt1.Rows[0][0]);
                        c_cash_amt = Convert.ToDouble(dt1.Rows[0][1]);
                        c_paytm_amt = Convert.ToDouble(dt1.Rows[0][2]);
                        c_phonepe_amt = Convert.ToDouble(dt1.Rows[0][3]);
                    }
                    else if ((Class1.combo_ExPayment == Class1.combo_presentPayment) && (frm.CAdvance.Text == "0") && Class1.combo_multiPayment_changed == 1)
                    {
                        // With combo_multiPayment_changed at 1, each stored total first loses the
                        // amount held in Class1's matching c_multi_*_val field and then gains the
                        // box's current amount. The edited split therefore replaces the earlier
                        // one instead of adding to it. Example: stored card 700, c_multi_card_val
                        // 200 and box 250 give 700 - 200 + 250 = 750.
                        double card_amt = Convert.ToDouble(dt1.Rows[0][0]) - Class1.c_multi_card_val;
                        double cash_amt = Convert.ToDouble(dt1.Rows[0][1]) - Class1.c_multi_cash_val;
                        double paytm_amt = Convert.ToDouble(dt1.Rows[0][2]) - Class1.c_multi_paytm_val;
                        double phonepe_amt = Convert.ToDouble(dt1.Rows[0][3]) - Class1.c_multi_phonepe_val;

                        c_card_amt = card_amt + Convert.ToDouble(frm.c_multi_card.Text);
                        c_cash_amt = cash_amt + Convert.ToDouble(frm.c_multi_cash.Text);
                        c_paytm_amt = paytm_amt + Convert.ToDouble(frm.c_multi_paytm.Text);
                        c_phonepe_amt = phonepe_amt + Convert.ToDouble(frm.c_multi_phonePe.Text);
                    }
                    else if ((Class1.combo_ExPayment != Class1.combo_presentPayment) && (frm.CAdvance.Text == "0") && Class1.combo_multiPayment_changed == 1)
                    {
                        // When the modes differ, CAdvance is "0" and the change flag is 1, the box
                        // amounts are added to the stored totals, as in the first branch. The
                        // MULTI-to-single branch below needs the flag at 0, so it and this branch
                        // never apply together.
                        c_card_amt = Convert.ToDouble(dt1.Rows[0][0]) + Convert.ToDouble(frm.c_multi_card.Text);
                        c_cash_amt = Convert.ToDouble(dt1.Rows[0][1]) + Convert.ToDouble(frm.c_multi_cash.Text);
                        c_paytm_amt = Convert.ToDouble(dt1.Rows[0][2]) + Convert.ToDouble(frm.c_multi_paytm.Text);
                        c_phonepe_amt = Convert.ToDouble(dt1.Rows[0][3]) + Convert.ToDouble(frm.c_multi_phonePe.Text);

                    }
                    //////////////////// SPLIT UP PAYMENPT AMT MULTI ===> CART
                    else if ((Class1.combo_ExPayment == "MULTI" && Class1.combo_presentPayment != "MULTI") && (frm.CAdvance.Text == "0") && Class1.combo_multiPayment_changed == 0)
                    {
                        // Leaving MULTI for a single mode takes the amounts of the latest
                        // payment group back out of the stored split totals. Each dt row is
                        // matched by its payment type (card, cash, paytm or phonepe), and a type
                        // with no row in that group takes out nothing.
                        double card_amt = Convert.ToDouble(dt1.Rows[0][0]) - Basic_Functions.GroupAmountOfType(dt, "CARD");
                        double cash_amt = Convert.ToDouble(dt1.Rows[0][1]) - Basic_Functions.GroupAmountOfType(dt, "CASH");
                        double paytm_amt = Convert.ToDouble(dt1.Rows[0][2]) - Basic_Functions.GroupAmountOfType(dt, "PAYTM");
                        double phonepe_amt = Convert.ToDouble(dt1.Rows[0][3]) - Basic_Functions.GroupAmountOfType(dt, "PHONEPE");

                        c_card_amt = card_amt;
                        c_cash_amt = cash_amt;
                        c_paytm_amt = paytm_amt;
                        c_phonepe_amt = phonepe_amt;
                    }

                    // neftamt is bound only in the NEFT branch of the UPDATE. An empty box gives
                    // 0. With a nonzero advance, the box is added to the stored neft total: stored
                    // 1000 plus box 500 gives 1500. With CAdvance "0", the box is used on its own,
                    // unless Class1.c_neft_payment_val holds something other than "" or "0"; that
                    // value then takes the place of the box.
                    double neftamt = 0;
                    if (frm.c_neft_amt.Text == "") { neftamt = 0; }
                    else
                    {
                        if (frm.CAdvance.Text != "0")
                        {
                            neftamt = Convert.ToDouble(dt1.Rows[0][4]) + Convert.ToDouble(frm.c_neft_amt.Text);
                        }
                        else
                        {
                            if (Class1.c_neft_payment_val == "" || Class1.c_neft_payment_val == "0")
                            {
                                neftamt = Convert.ToDouble(frm.c_neft_amt.Text);
                            }
                            else
                            {
                                neftamt = Convert.ToDouble(Class1.c_neft_payment_val);
                            }
                        }
                    }
                    /////////////////////////// BILLED PRODUCT DETAILS /////////////////////////////////////////////////////
                    SQLiteCommand cmd = con.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Rewrites the bill's header row. Each placeholder in this SET list gets a
                    // parameter on every path below. The five mode branches each add the same
                    // fifteen names, so a new column in that group must be added to all five
                    // branches. A bill_id with no matching row updates nothing and raises no
                    // error.
                    cmd.CommandText = "UPDATE product_billdetail SET bno=@bno,bill_no=@bill_no,edit_date=@edit_date,edit_time=@edit_time,total_basic_price=@total_basic_price,disc_total_amt=@disc_total_amt,basic_aft_disc=@basic_aft_disc,tax_aft_disc=@tax_aft_disc,total_amount=@total_amount,advance_amount=@advance_amount,balance_amount=@balance_amount,paid_amt=@paid_amt,total_paid_amount=@total_paid_amount,mop=@mop,final_mop=@final_mop,multi_phonepay=@multi_phonepay,multi_cash=@multi_cash,multi_card=@multi_card,multi_paytm=@multi_paytm,cheque_no=@cheque_no,cheque_date=@cheque_date,cheque_bank=@cheque_bank,neft_trans_no=@neft_trans_no,neft_date=@neft_date,neft_amount=@neft_amount,nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by,cust_name=@cust_name,cust_phone=@cust_phone,cust_gst=@cust_gst,cust_address=@cust_address,album_no=@album_no,shape=@shape,remarks=@remarks,ord_edited_by=@ord_edited_by,disc_given_by=@disc_given_by,disc_given_to=@disc_given_to,delivery_date=@delivery_date,delivery_time=@delivery_time,delivery_day=@delivery_day,msg=@msg,ord_remarks=@ord_remarks,user_id=@user_id,branch=@branch,status=@status,refunded_amt=@refunded_amt where bill_id=@where_bill_id";
                    // The WHERE value has its own name, @where_bill_id, so it cannot clash with
                    // any name in the SET list.
                    cmd.Parameters.Add(new SQLiteParameter("@where_bill_id", frm.bill_id.Text));
                    cmd.Parameters.Add(new SQLiteParameter("@bno", frm.bno.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox91.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@edit_date", pdate));
                    cmd.Parameters.Add(new SQLiteParameter("@edit_time", time));
                    // total_basic_price and basic_aft_disc both receive the tot_taxable text, in
                    // line with disc_total_amt being fixed at "0".
                    cmd.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.tot_taxable.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0")); //discount amouny wont be there in product bill detail
                    cmd.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.tot_taxable.Text)); //basic after discount
                    cmd.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.tot_tax.Text));
                    cmd.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox82.Text.ToString()));
                    // advance_amount, paid_amt and total_paid_amount all take the same textBox80
                    // text.
                    cmd.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox80.Text.ToString()));
                    // The balance is parsed and rounded to two places before it is stored, so
                    // 123.456 becomes 123.46. An empty or non-numeric box throws here, so the
                    // UPDATE and everything after it do not run.
                    cmd.Parameters.Add(new SQLiteParameter("@balance_amount", Math.Round(Convert.ToDouble(frm.textBox24.Text), 2)));
                    cmd.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox80.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox80.Text.ToString()));
                    // MULTI stores the split totals computed above and writes "0" into every
                    // cheque, NEFT and NC field.
                    if (Class1.combo_presentPayment == "MULTI")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@mop", "MULTI"));
                        cmd.Parameters.Add(new SQLiteParameter("@final_mop", "MULTI"));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", c_phonepe_amt));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", c_cash_amt));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", c_card_amt));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", c_paytm_amt));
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
                    else if (Class1.combo_presentPayment == "CHEQUE")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@mop", "CHEQUE"));
                        cmd.Parameters.Add(new SQLiteParameter("@final_mop", "CHEQUE"));
                        // A non-MULTI mode still stores split totals when combo_ExPayment is
                        // MULTI, using the amounts worked out above. In the MULTI-to-single case
                        // those are the stored totals minus the reversed group. The NEFT, NC and
                        // fallback branches follow the same rule.
                        if (Class1.combo_ExPayment == "MULTI")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", c_phonepe_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", c_cash_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", c_card_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", c_paytm_amt));
                        }
                        else
                        {
                            // When combo_ExPayment is not MULTI, the four split columns are
                            // cleared to "0". A change from one single mode to another therefore
                            // drops any stored split.
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                        }
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_no", frm.c_cq_num.Text.ToString()));
                        // dateTimePicker2.Text is stored as the picker displays it, so its format
                        // follows the picker's settings. delivery_date below is formatted
                        // explicitly instead.
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_date", frm.dateTimePicker2.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", frm.c_cq_bank.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                    }
                    else if (Class1.combo_presentPayment == "NEFT")
                    {
                        // NEFT stores the transaction number, the date text from dateTimePicker1
                        // and neftamt, and writes "0" into the cheque and NC fields.
                        cmd.Parameters.Add(new SQLiteParameter("@mop", "NEFT"));
                        cmd.Parameters.Add(new SQLiteParameter("@final_mop", "NEFT"));
                        if (Class1.combo_ExPayment == "MULTI")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", c_phonepe_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", c_cash_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", c_card_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", c_paytm_amt));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                        }
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.c_neft_tr_num.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker1.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_amount", neftamt));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                    }
                    else if (Class1.combo_presentPayment == "NC")
                    {
                        // NC stores the name and phone from the form and one approver text, and
                        // writes "0" into the cheque and NEFT fields.
                        cmd.Parameters.Add(new SQLiteParameter("@mop", "NC"));
                        cmd.Parameters.Add(new SQLiteParameter("@final_mop", "NC"));
                        if (Class1.combo_ExPayment == "MULTI")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", c_phonepe_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", c_cash_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", c_card_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", c_paytm_amt));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                        }
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_no", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_date", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@cheque_bank", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_date", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@neft_amount", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.c_nc_name.Text.ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.c_nc_phone.Text.ToString()));
                        // The approver is radioButton2's text when that button is checked.
                        // Otherwise it is radioButton1's text, even when neither button is
                        // checked.
                        if (frm.radioButton2.Checked == true)
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton2.Text.ToString()));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton1.Text.ToString()));
                        }
                    }
                    else
                    {
                        // Any other mode text is written as-is into both mop and final_mop, with
                        // "0" for every cheque, NEFT and NC detail.
                        cmd.Parameters.Add(new SQLiteParameter("@mop", Class1.combo_presentPayment));
                        cmd.Parameters.Add(new SQLiteParameter("@final_mop", Class1.combo_presentPayment));
                        if (Class1.combo_ExPayment == "MULTI")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", c_phonepe_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", c_cash_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", c_card_amt));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", c_paytm_amt));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                        }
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
                    // The customer name, phone, GST and address are copied from their boxes with
                    // no check for empty text.
                    cmd.Parameters.Add(new SQLiteParameter("@cust_name", frm.c_cust_name.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@cust_phone", frm.c_cust_mbl.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@cust_gst", frm.c_cust_gst.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox11.Text.ToString()));
                    // album_no, shape, remarks and msg all store "0" in place of "-" or an empty
                    // box. Any other text is kept as typed.
                    if (frm.c_album_no.Text == "-" || frm.c_album_no.Text == "")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@album_no", "0"));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@album_no", frm.c_album_no.Text.ToString()));
                    }
                    if (frm.c_shape.Text == "-" || frm.c_shape.Text == "")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@shape", "0"));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@shape", frm.c_shape.Text.ToString()));
                    }
                    if (frm.c_remark.Text == "-" || frm.c_remark.Text == "")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@remarks", "0"));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@remarks", frm.c_remark.Text.ToString()));
                    }
                    // ord_edited_by takes the c_ord_tkn_edited text, which the change notice below
                    // also names.
                    cmd.Parameters.Add(new SQLiteParameter("@ord_edited_by", frm.c_ord_tkn_edited.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@disc_given_by", "0"));
                    cmd.Parameters.Add(new SQLiteParameter("@disc_given_to", "0"));
                    // The delivery date comes from the picker's Value, not its Text, so it is
                    // always yyyy-MM-dd. DayOfWeek.ToString gives the enum name, such as "Monday",
                    // whatever the current culture.
                    cmd.Parameters.Add(new SQLiteParameter("@delivery_date", frm.c_delivery_dt.Value.ToString("yyyy-MM-dd")));
                    cmd.Parameters.Add(new SQLiteParameter("@delivery_time", frm.c_delivery_time.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@delivery_day", frm.c_delivery_dt.Value.DayOfWeek.ToString()));
                    if (frm.c_message.Text == "-" || frm.c_message.Text == "")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@msg", "0"));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@msg", frm.c_message.Text.ToString()));
                    }
                    // ord_remarks reads the same c_remark box as remarks, so both columns get the
                    // same value.
                    if (frm.c_remark.Text == "-" || frm.c_remark.Text == "")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@ord_remarks", "0"));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.c_remark.Text.ToString()));
                    }
                    // user_id and branch come from Class1, while the payment rows below take their
                    // branch from frm.branch_name or textBox55.
                    cmd.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                    cmd.Parameters.Add(new SQLiteParameter("@branch", Class1.branch_name));
                    cmd.Parameters.Add(new SQLiteParameter("@status", "pending"));
                    // A negative textBox25 is stored as a positive refund, so -150 becomes 150.
                    // Zero or a positive value stores "0".
                    if (Convert.ToDouble(frm.textBox25.Text) < 0)
                    {
                        double changeamt = 0;
                        changeamt = -1 * Convert.ToDouble(frm.textBox25.Text);
                        cmd.Parameters.Add(new SQLiteParameter("@refunded_amt", changeamt));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@refunded_amt", "0"));
                    }
                    cmd.ExecuteNonQuery();

                    // One command object serves every grid row. Its text is replaced for each row
                    // and its parameters are cleared after each run.
                    SQLiteCommand command = con.CreateCommand();
                    command.CommandType = CommandType.Text;
                    // Each grid row is matched by pr_id against the bill's stored product rows.
                    // Matches are overwritten, and a product with no stored row is inserted. If
                    // the grid lists one product twice, both grid rows end up writing the same
                    // stored row, and the second grid row's values are what remain.
                    foreach (DataGridViewRow item1 in frm.dataGridView4.Rows)
                    {
                        SQLiteCommand cmdd2 = new SQLiteCommand("select * from billed_product where pr_id=@pr_id and bill_id=@bill_id", con);
                        // Value?.ToString() turns an empty cell into a null parameter. In SQL,
                        // pr_id = NULL is never true, so such a row finds nothing and takes the
                        // insert path.
                        cmdd2.Parameters.Add(new SQLiteParameter("@pr_id", item1.Cells["dataGridViewTextBoxColumn12"].Value?.ToString()));
                        cmdd2.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                        cmdd2.ExecuteNonQuery();
                        SQLiteDataAdapter sda2 = new SQLiteDataAdapter(cmdd2);
                        DataTable dt2 = new DataTable();
                        sda2.Fill(dt2);
                        if (dt2.Rows.Count != 0)
                        {
                            for (int i = 0; i < dt2.Rows.Count; i++)
                            {
                                // Each fetched row is checked again in code against its column 25,
                                // and only rows equal to the grid's product id are updated.
                                // Convert.ToInt32 throws if either side is null or not numeric,
                                // which ends the whole method.
                                if (Convert.ToInt32(item1.Cells["dataGridViewTextBoxColumn12"].Value) == Convert.ToInt32(dt2.Rows[i][25]))
                                {
                                    int productid = Convert.ToInt32(item1.Cells["dataGridViewTextBoxColumn12"].Value);
                                    int billprid = Convert.ToInt32(dt2.Rows[i][0]);
                                    // Column 0 of the fetched row is placed straight into the
                                    // WHERE clause as bill_pr_id, as an int from Convert.ToInt32.
                                    // The update also sets edit_status to "0", which keeps this
                                    // row out of the blanking step further down.
                                    command.CommandText = "UPDATE billed_product SET product_name=@product_name,uom=@uom,quantity=@quantity,pc_qty=@pc_qty,basic_rate=@basic_rate,basic_price=@basic_price,price=@price,disc_per=@disc_per,disc_amount=@disc_amount,item_taxable_amt=@item_taxable_amt,tax_percentage=@tax_percentage,sgst_tax=@sgst_tax,cgst_tax=@cgst_tax,item_tax_amt=@item_tax_amt,sgst_base_tax_amt=@sgst_base_tax_amt,sgst_tax_amount=@sgst_tax_amount,cgst_base_tax_amt=@cgst_base_tax_amt,cgst_tax_amount=@cgst_tax_amount,total_price=@total_price,bill_status=@bill_status,pr_id=@pr_id,cat_name=@cat_name,bill_id=@bill_id,edit_status=@edit_status,disc_type=@disc_type,sd_status=@sd_status,sales_type=@sales_type,product_no=@product_no where bill_pr_id ="+ billprid.ToString();

                                    command.Parameters.Add(new SQLiteParameter("@product_name", item1.Cells["dataGridViewTextBoxColumn13"].Value));//column3
                                    command.Parameters.Add(new SQLiteParameter("@uom", item1.Cells["dataGridViewTextBoxColumn14"].Value));//column4
                                    command.Parameters.Add(new SQLiteParameter("@quantity", item1.Cells["dataGridViewTextBoxColumn16"].Value));//coumn7
                                    command.Parameters.Add(new SQLiteParameter("@pc_qty", 1));//new added with value 1
                                    command.Parameters.Add(new SQLiteParameter("@basic_rate", item1.Cells["Column50"].Value));// created new
                                    command.Parameters.Add(new SQLiteParameter("@basic_price", item1.Cells["Column20"].Value));//column17
                                    command.Parameters.Add(new SQLiteParameter("@price", item1.Cells["Column17"].Value));//column10
                                    // The discount percentage and amount are fixed at "0.00" on
                                    // both the update and the insert path.
                                    command.Parameters.Add(new SQLiteParameter("@disc_per", "0.00"));
                                    command.Parameters.Add(new SQLiteParameter("@disc_amount", "0.00"));
                                    command.Parameters.Add(new SQLiteParameter("@item_taxable_amt", item1.Cells["Column17"].Value));//coumn16
                                    command.Parameters.Add(new SQLiteParameter("@tax_percentage", item1.Cells["Column18"].Value)); //column13
                                    command.Parameters.Add(new SQLiteParameter("@sgst_tax", item1.Cells["Column29"].Value));//ne
                                    command.Parameters.Add(new SQLiteParameter("@cgst_tax", item1.Cells["Column33"].Value)); //ne
                                    command.Parameters.Add(new SQLiteParameter("@item_tax_amt", item1.Cells["Column19"].Value));
                                    command.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", item1.Cells["Column51"].Value)); //ne
                                    command.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", item1.Cells["Column47"].Value));//ne
                                    command.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", item1.Cells["Column52"].Value)); //ne
                                    command.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", item1.Cells["Column48"].Value));//ne
                                    command.Parameters.Add(new SQLiteParameter("@total_price", item1.Cells["Column21"].Value));//column18
                                    command.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                                    command.Parameters.Add(new SQLiteParameter("@pr_id", item1.Cells["dataGridViewTextBoxColumn12"].Value));//coumn1
                                    command.Parameters.Add(new SQLiteParameter("@cat_name", item1.Cells["dataGridViewTextBoxColumn23"].Value));//coumn11
                                    command.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                    command.Parameters.Add(new SQLiteParameter("@edit_status", "0"));
                                    command.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                                    command.Parameters.Add(new SQLiteParameter("@hsn_code", item1.Cells["Column49"].Value));
                                    command.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                                    // An updated row is marked sales_type "paid", while a newly
                                    // inserted row takes frm.comboID.Text instead.
                                    command.Parameters.Add(new SQLiteParameter("@sales_type", "paid"));
                                    command.Parameters.Add(new SQLiteParameter("@product_no", item1.Cells["cm_product_no"].Value));
                                    command.ExecuteNonQuery();
                                    // Clearing is needed because the command is reused. Without
                                    // it, the next row would add a second parameter under each
                                    // name.
                                    command.Parameters.Clear();
                                }

                            }
                        }

                        else
                        {
                            // New product rows get the same grid values as an update but no
                            // edit_status value, so that column takes the table's default or NULL.
                            command.CommandText = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,disc_type,hsn_code,sd_status,sales_type,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@disc_type,@hsn_code,@sd_status,@sales_type,@product_no)";
                            command.Parameters.Add(new SQLiteParameter("@product_name", item1.Cells["dataGridViewTextBoxColumn13"].Value));//column3
                            command.Parameters.Add(new SQLiteParameter("@uom", item1.Cells["dataGridViewTextBoxColumn14"].Value));//column4
                            command.Parameters.Add(new SQLiteParameter("@quantity", item1.Cells["dataGridViewTextBoxColumn16"].Value));//coumn7
                            command.Parameters.Add(new SQLiteParameter("@pc_qty", 1));//new added with value 1
                            command.Parameters.Add(new SQLiteParameter("@basic_rate", item1.Cells["Column50"].Value));// created new
                            command.Parameters.Add(new SQLiteParameter("@basic_price", item1.Cells["Column20"].Value));//column17
                            command.Parameters.Add(new SQLiteParameter("@price", item1.Cells["Column17"].Value));//column10
                            command.Parameters.Add(new SQLiteParameter("@disc_per", "0.00"));
                            command.Parameters.Add(new SQLiteParameter("@disc_amount", "0.00"));
                            command.Parameters.Add(new SQLiteParameter("@item_taxable_amt", item1.Cells["Column17"].Value));//coumn16
                            command.Parameters.Add(new SQLiteParameter("@tax_percentage", item1.Cells["Column18"].Value)); //column13
                            command.Parameters.Add(new SQLiteParameter("@sgst_tax", item1.Cells["Column29"].Value));//ne
                            command.Parameters.Add(new SQLiteParameter("@cgst_tax", item1.Cells["Column33"].Value)); //ne
                            command.Parameters.Add(new SQLiteParameter("@item_tax_amt", item1.Cells["Column19"].Value));
                            command.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", item1.Cells["Column51"].Value)); //ne
                            command.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", item1.Cells["Column47"].Value));//ne
                            command.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", item1.Cells["Column52"].Value)); //ne
                            command.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", item1.Cells["Column48"].Value));//ne
                            command.Parameters.Add(new SQLiteParameter("@total_price", item1.Cells["Column21"].Value));//column18
                            command.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                            command.Parameters.Add(new SQLiteParameter("@pr_id", item1.Cells["dataGridViewTextBoxColumn12"].Value));//coumn1
                            command.Parameters.Add(new SQLiteParameter("@cat_name", item1.Cells["dataGridViewTextBoxColumn23"].Value));//coumn11
                            command.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                            command.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                            command.Parameters.Add(new SQLiteParameter("@hsn_code", item1.Cells["Column49"].Value));
                            command.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                            command.Parameters.Add(new SQLiteParameter("@sales_type", frm.comboID.Text));
                            command.Parameters.Add(new SQLiteParameter("@product_no", item1.Cells["cm_product_no"].Value));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }


                    }
                    // After the grid pass, this bill's rows still flagged edit_status '1' are
                    // those the grid pass did not reach, because every row it updated was reset to
                    // '0'. Those rows are blanked here, not deleted.
                    SQLiteCommand cmd6 = new SQLiteCommand("select * from billed_product where bill_id=@bill_id and edit_status='1'", con);
                    cmd6.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    cmd6.ExecuteNonQuery();
                    SQLiteDataAdapter sda6 = new SQLiteDataAdapter(cmd6);
                    DataTable dt6 = new DataTable();
                    sda6.Fill(dt6);

                    if (dt6 != null)
                    {
                        for (int i = 0; i < dt6.Rows.Count; i++)
                        {
                            int billedproductid = Convert.ToInt32(dt6.Rows[i][0]);
                            SQLiteCommand command5 = con.CreateCommand();
                            command5.CommandType = CommandType.Text;
                            // The statement blanks every '1'-flagged row of the bill at once,
                            // keyed on the value in column 24. With three such rows, the same
                            // update therefore runs three times with the same effect. edit_status
                            // itself stays '1', and sd_status becomes 'running'.
                            command5.CommandText = "UPDATE billed_product SET product_name='0',uom='0',quantity='0',pc_qty='0',basic_rate='0',basic_price='0',price='0',disc_per='0',disc_amount='0',item_taxable_amt='0',tax_percentage='0',sgst_tax='0',cgst_tax='0',item_tax_amt='0',sgst_base_tax_amt='0',sgst_tax_amount='0',cgst_base_tax_amt='0',cgst_tax_amount='0',total_price='0',bill_status='0',pr_id='0',cat_name='0',disc_type='0',hsn_code='0',sd_status='running',product_no='0' where bill_id=@bill_id and edit_status='1'";
                            command5.Parameters.Add(new SQLiteParameter("@bill_id", dt6.Rows[i][24]));
                            command5.ExecuteNonQuery();
                        }
                    }

                    // A new payment is recorded only when textBox80 parses to more than textBox84
                    // and CAdvance is not the text "0". Otherwise the latest group, dt, is
                    // reversed, replaced or edited in the else part.
                    if (Convert.ToDouble(frm.textBox80.Text) > Convert.ToDouble(frm.textBox84.Text) && (frm.CAdvance.Text != "0"))
                    {
                        if (Class1.combo_presentPayment != "MULTI")
                        {
                            // A single mode adds one row in group maxid, dated today, with the
                            // CAdvance text as its amount in multi_payment.
                            SQLiteCommand payment = con.CreateCommand();
                            payment.CommandType = CommandType.Text;
                            payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                            payment.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                            payment.Parameters.Add(new SQLiteParameter("@payment_types", Class1.combo_presentPayment));
                            payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.CAdvance.Text));
                            payment.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                            payment.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                            payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            payment.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                            // paid_amount receives the group number maxid, not an amount.
                            payment.Parameters.Add(new SQLiteParameter("@paid_amount", maxid));
                            payment.ExecuteNonQuery();
                        }
                        else
                        {
                            // MULTI adds one row per split box whose text is not "0", all in group
                            // maxid. Card 200, cash 0, paytm 100 and phonepe 0 give a CARD 200 row
                            // and a PAYTM 100 row. The test is on text, so "0.00" or an empty box
                            // still produces a row. The date and maxid are concatenated into the
                            // SQL as a fixed-format date and an int.
                            if (frm.c_multi_card.Text != "0")
                            {
                                SQLiteCommand payment = con.CreateCommand();
                                payment.CommandType = CommandType.Text;
                                payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CARD',@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_card.Text));
                                payment.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                payment.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                payment.ExecuteNonQuery();
                            }
                            if (frm.c_multi_cash.Text != "0")
                            {
                                SQLiteCommand payment = con.CreateCommand();
                                payment.CommandType = CommandType.Text;
                                payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CASH',@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_cash.Text));
                                payment.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                payment.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                payment.ExecuteNonQuery();
                            }
                            if (frm.c_multi_paytm.Text != "0")
                            {
                                SQLiteCommand payment = con.CreateCommand();
                                payment.CommandType = CommandType.Text;
                                payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PAYTM',@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_paytm.Text));
                                payment.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                payment.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                payment.ExecuteNonQuery();
                            }
                            if (frm.c_multi_phonePe.Text != "0")
                            {
                                SQLiteCommand payment = con.CreateCommand();
                                payment.CommandType = CommandType.Text;
                                payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PHONEPE',@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_phonePe.Text));
                                payment.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                payment.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                payment.ExecuteNonQuery();
                            }

                        }
                    }
                    else
                    {
                        // No new payment is recorded here. How the latest group is handled depends
                        // on whether combo_ExPayment and combo_presentPayment differ.
                        if (Class1.combo_ExPayment != Class1.combo_presentPayment)
                        {
                            // Single mode to another single mode: each row of the latest group
                            // gets a negating row in group maxid and a copy under the new mode in
                            // group maxid + 1. Both keep the original date, branch, bill and user.
                            // Example: group 3 holds CASH 500, so maxid is 4; CASH -500 goes into
                            // group 4, and with combo_presentPayment "CARD", CARD 500 goes into
                            // group 5.
                            if (Class1.combo_presentPayment != "MULTI" && Class1.combo_ExPayment != "MULTI")
                            {


                                foreach (DataRow rows in dt.Rows)
                                {
                                    SQLiteCommand payment = con.CreateCommand();
                                    payment.CommandType = CommandType.Text;
                                    // Column 3 holds the amount, and negating it gives the
                                    // reversal, so 500 becomes -500.
                                    double amt_paid = -1 * Convert.ToDouble(rows[3]);
                                    payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                    payment.Parameters.Add(new SQLiteParameter("@payment_date", rows[1].ToString()));
                                    payment.Parameters.Add(new SQLiteParameter("@payment_types", rows[2].ToString()));
                                    payment.Parameters.Add(new SQLiteParameter("@multi_payment", amt_paid));
                                    payment.Parameters.Add(new SQLiteParameter("@branch", rows[4].ToString()));
                                    payment.Parameters.Add(new SQLiteParameter("@bill_id", rows[5]));
                                    payment.Parameters.Add(new SQLiteParameter("@user_name", rows[6].ToString()));
                                    payment.ExecuteNonQuery();

                                    // j is recomputed for each row but is always maxid + 1, so all
                                    // replacement rows share one group.
                                    int j = maxid + 1;
                                    SQLiteCommand payment1 = con.CreateCommand();
                                    payment1.CommandType = CommandType.Text;
                                    payment1.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + j.ToString() + ")";
                                    payment1.Parameters.Add(new SQLiteParameter("@payment_date", rows[1].ToString()));
                                    payment1.Parameters.Add(new SQLiteParameter("@payment_types", Class1.combo_presentPayment));
                                    // The replacement keeps the original amount and date but takes
                                    // the current mode as its type.
                                    payment1.Parameters.Add(new SQLiteParameter("@multi_payment", rows[3]));
                                    payment1.Parameters.Add(new SQLiteParameter("@branch", rows[4].ToString()));
                                    payment1.Parameters.Add(new SQLiteParameter("@bill_id", rows[5]));
                                    payment1.Parameters.Add(new SQLiteParameter("@user_name", rows[6].ToString()));
                                    payment1.ExecuteNonQuery();
                                }
                            }
                            // Single mode to MULTI: the latest group is negated into group maxid
                            // as above, then each nonzero split box is inserted with the form's
                            // branch_name. The empty catch hides any failure in this part, so rows
                            // inserted before the failure stay and no message is shown.
                            if (Class1.combo_presentPayment == "MULTI" && Class1.combo_ExPayment != "MULTI")/////===============> Single to MULTIpleCombo4
                            {
                                try
                                {
                                    ///////////////////////// Inserting saved payment from NON multi to multi with different amount    //////////////////////////////////
                                    foreach (DataRow rows in dt.Rows)
                                    {
                                        SQLiteCommand payment = con.CreateCommand();
                                        payment.CommandType = CommandType.Text;
                                        double amt_paid = -1 * Convert.ToDouble(rows[3]);
                                        payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                        payment.Parameters.Add(new SQLiteParameter("@payment_date", rows[1].ToString()));
                                        payment.Parameters.Add(new SQLiteParameter("@payment_types", rows[2].ToString()));
                                        payment.Parameters.Add(new SQLiteParameter("@multi_payment", amt_paid));
                                        payment.Parameters.Add(new SQLiteParameter("@branch", rows[4].ToString()));
                                        payment.Parameters.Add(new SQLiteParameter("@bill_id", rows[5]));
                                        payment.Parameters.Add(new SQLiteParameter("@user_name", rows[6].ToString()));
                                        payment.ExecuteNonQuery();
                                    }
                                        // The new split rows are inserted once, after the loop
                                        // over dt. Every one of them carries today's date and the
                                        // group number maxid + 1.
                                        if (frm.c_multi_card.Text != "0")
                                        {
                                            int j = maxid + 1;
                                            SQLiteCommand payment1 = con.CreateCommand();
                                            payment1.CommandType = CommandType.Text;
                                            payment1.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CARD',@multi_payment,@branch,@bill_id,@user_name,'pending'," + j.ToString() + ")";
                                            payment1.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_card.Text));
                                            payment1.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                            payment1.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                            payment1.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                            payment1.ExecuteNonQuery();

                                        }
                                        if (frm.c_multi_cash.Text != "0")
                                        {
                                            int j = maxid + 1;
                                            SQLiteCommand payment2 = con.CreateCommand();
                                            payment2.CommandType = CommandType.Text;
                                            payment2.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CASH',@multi_payment,@branch,@bill_id,@user_name,'pending'," + j.ToString() + ")";
                                            payment2.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_cash.Text));
                                            payment2.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                            payment2.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                            payment2.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                            payment2.ExecuteNonQuery();
                                        }

                                        if (frm.c_multi_paytm.Text != "0")
                                        {
                                            int j = maxid + 1;
                                            SQLiteCommand payment3 = con.CreateCommand();
                                            payment3.CommandType = CommandType.Text;
                                            payment3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PAYTM',@multi_payment,@branch,@bill_id,@user_name,'pending'," + j.ToString() + ")";
                                            payment3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_paytm.Text));
                                            payment3.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                            payment3.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                            payment3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                            payment3.ExecuteNonQuery();
                                        }

                                        if (frm.c_multi_phonePe.Text != "0")
                                        {
                                            int j = maxid + 1;
                                            SQLiteCommand payment4 = con.CreateCommand();
                                            payment4.CommandType = CommandType.Text;
                                            payment4.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PHONEPE',@multi_payment,@branch,@bill_id,@user_name,'pending'," + j.ToString() + ")";
                                            payment4.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_phonePe.Text));
                                            payment4.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                                            payment4.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                            payment4.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                            payment4.ExecuteNonQuery();
                                        }

                                }
                                catch (Exception)
                                {
                                }

                            }
                            // MULTI to a single mode: every row of the latest group is negated
                            // into group maxid. Then one row of the new mode is added in group
                            // maxid + 1. Example: group 2 holding CARD 300 and CASH 200 gives CARD
                            // -300 and CASH -200 in group 3, then one new row in group 4. Failures
                            // here are swallowed by the empty catch.
                            try
                            {
                                foreach (DataRow rows in dt.Rows)//============================> Multi to Single Combo1
                                {
                                    // The mode test sits inside the loop, so for the other two
                                    // mode pairs the loop runs without writing anything.
                                    if (Class1.combo_presentPayment != "MULTI" && Class1.combo_ExPayment == "MULTI")
                                    {
                                        SQLiteCommand payment = con.CreateCommand();
                                        payment.CommandType = CommandType.Text;
                                        double amt_paid = -1 * Convert.ToDouble(rows[3]);
                                        payment.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + maxid.ToString() + ")";
                                        payment.Parameters.Add(new SQLiteParameter("@payment_date", rows[1].ToString()));
                                        payment.Parameters.Add(new SQLiteParameter("@payment_types", rows[2].ToString()));
                                        payment.Parameters.Add(new SQLiteParameter("@multi_payment", amt_paid));
                                        payment.Parameters.Add(new SQLiteParameter("@branch", rows[4].ToString()));
                                        payment.Parameters.Add(new SQLiteParameter("@bill_id", rows[5]));
                                        payment.Parameters.Add(new SQLiteParameter("@user_name", rows[6].ToString()));
                                        payment.ExecuteNonQuery();
                                    }
                                }
                                if (Class1.combo_presentPayment != "MULTI" && Class1.combo_ExPayment == "MULTI")///////// to instert the add-on multi pay 
                                {
                                    int j = maxid + 1;
                                    SQLiteCommand payment4 = con.CreateCommand();
                                    payment4.CommandType = CommandType.Text;
                                    payment4.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "',@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + j.ToString() + ")";
                                    payment4.Parameters.Add(new SQLiteParameter("@payment_types", Class1.combo_presentPayment));
                                    // The new single-mode row takes its amount from
                                    // c_last_paid_advance, not from CAdvance or the split boxes,
                                    // and its branch from textBox55.
                                    payment4.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_last_paid_advance.Text));
                                    payment4.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                    payment4.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                                    payment4.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                    payment4.ExecuteNonQuery();
                                }
                            }
                            catch { }
                        }
                        // When both mode fields are equal, the existing rows of the latest group
                        // are edited in place instead of being reversed.
                        if (Class1.combo_ExPayment == Class1.combo_presentPayment)
                        {
                            if (Class1.combo_presentPayment != "MULTI")
                            {


                                // Each row of the latest group is set to the current mode and
                                // marked 'pending'. Its amount and date stay as stored.
                                foreach (DataRow rows in dt.Rows)
                                {
                                    SQLiteCommand payment = con.CreateCommand();
                                    payment.CommandType = CommandType.Text;
                                    payment.CommandText = "update payments_details SET payment_types = @payment_types,payment_status='pending' where payment_id =@payment_id";
                                    payment.Parameters.Add(new SQLiteParameter("@payment_types", Class1.combo_presentPayment));
                                    payment.Parameters.Add(new SQLiteParameter("@payment_id", rows[0]));
                                    payment.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                // For MULTI, the updates target the row ids held in Class1's
                                // c_multi_*ID fields, where 0 means skip, and write today's date
                                // and the box amount. They do not use the loop row, so with three
                                // rows in dt each update runs three times with the same values.
                                // With an empty dt, none of them runs.
                                foreach (DataRow rows in dt.Rows)
                                {
                                    if (Class1.c_multi_cardID != 0)
                                    {
                                        SQLiteCommand payment = con.CreateCommand();
                                        payment.CommandType = CommandType.Text;
                                        // The date and the stored id are concatenated into the
                                        // SQL, while the amount and user go in as parameters.
                                        payment.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='CARD',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.c_multi_cardID.ToString();
                                        payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_card.Text));
                                        payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                        payment.ExecuteNonQuery();
                                    }
                                    if (Class1.c_multi_cashID != 0)
                                    {
                                        SQLiteCommand payment = con.CreateCommand();
                                        payment.CommandType = CommandType.Text;
                                        payment.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='CASH',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.c_multi_cashID.ToString();
                                        payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_cash.Text));
                                        payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                        payment.ExecuteNonQuery();
                                    }
                                    if (Class1.c_multi_paytmID != 0)
                                    {
                                        SQLiteCommand payment = con.CreateCommand();
                                        payment.CommandType = CommandType.Text;
                                        payment.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='PAYTM',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.c_multi_paytmID.ToString();
                                        payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_paytm.Text));
                                        payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                        payment.ExecuteNonQuery();
                                    }
                                    if (Class1.c_multi_phonepeID != 0)
                                    {
                                        SQLiteCommand payment = con.CreateCommand();
                                        payment.CommandType = CommandType.Text;
                                        payment.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='PHONEPE',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.c_multi_phonepeID.ToString();
                                        payment.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_phonePe.Text));
                                        payment.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                        payment.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                    // Reached only when every statement above succeeded. An earlier exception
                    // leaves this block through the outer catch instead.
                    con.Close();
                    // Resetting the flag means the next edit starts with
                    // combo_multiPayment_changed at 0 unless something sets it again. After an
                    // exception it keeps its old value.
                    Class1.combo_multiPayment_changed = 0;
                    // Convert.ToInt32 throws on non-numeric bill_id text, but only after all the
                    // writes above are done.
                    Class1.bill_id = Convert.ToInt32(frm.bill_id.Text);
                }
                // The notice is sent only after the database part has finished. Its own empty
                // catch means a network or URL failure neither shows a message nor undoes the
                // saved edit.
                try
                {
                    // DownloadString is synchronous, so the calling thread waits for the reply or
                    // a timeout, and the reply is then discarded.
                    using (WebClient client = new WebClient())
                    {

                        string date = DateTime.Today.ToString("dd-MM-yyyy");
                        string intimationMessage = "The order no " + frm.textBox91.Text + ", has been modified by " + frm.c_ord_tkn_edited.Text.ToString() + ".";
                        // Class1.advanceOrder_edit_intimation_link must already contain a query
                        // string, because "&to=" is appended directly. Only the message is
                        // URL-encoded, using ISO-8859-1 bytes, so characters outside that set
                        // arrive as "?". The number is appended as stored.
                        String urlString = Class1.advanceOrder_edit_intimation_link + "&to=" + Class1.advanceOrder_edit_intimation_num + "&message=" + HttpUtility.UrlEncode(intimationMessage, Encoding.GetEncoding("ISO-8859-1"));

                        var response = client.DownloadString(urlString);                        
                    }
                }
                catch { }

            }

            catch (Exception ac)
            {
                // ToString includes the exception type, message and stack trace. Database
                // statements that ran before the failure remain written.
                MessageBox.Show(ac.ToString());
            }

        }
    }
}
