/*
 * Saves the edits of an open bill back to the local SQLite database, reading its inputs from the
 * MainForm found in Application.OpenForms and from static fields of Class1. It first loads the
 * bill's latest payments_details group, the highest group number and the stored split and NEFT
 * totals. It then works out new split totals from whichever payment case applies. With those
 * values it rewrites the bill header in product_billdetail, updates or inserts one billed_product
 * row per grid row, and blanks lines flagged with edit_status '1'. Finally it appends, reverses or
 * rewrites payments_details rows depending on whether new money came in and whether the method
 * changed. Class1's payment fields are read throughout, so they need to hold this edit's values
 * before update() runs; multiPayment_changed is cleared once the method finishes.
 */
using System;
using System.Data;
using System.Linq;
using System.Configuration;
using System.Data.SQLite;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Although it derives from MainForm, every control it reads belongs to frm, the form that is
    /// already open, and not to this object's own inherited controls.
    /// </summary>
    class Update : MainForm
    {
        /// <summary>
        /// Resolved once, when an Update object is constructed. Application.OpenForms gives null
        /// for a name that is not open, and in that case the first use of frm in update() throws
        /// NullReferenceException.
        /// </summary>
        private MainForm frm = (MainForm)Application.OpenForms["MainForm"];
        /// <summary>
        /// Runs every step on one connection without an explicit transaction, so each UPDATE and
        /// INSERT commits on its own. An exception thrown outside the two try blocks leaves the
        /// earlier writes in place and skips the reset of Class1.multiPayment_changed at the end.
        /// </summary>
        public void update()
        {
            // The connection string comes from the "localdatabase" entry of the application
            // configuration. If that entry is absent, the indexer gives null and the
            // .ConnectionString access throws.
            using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                // Closing a connection that was never opened does nothing, so Open is the call
                // that actually connects. The using block disposes the connection even if a later
                // step throws.
                cn.Close();
                cn.Open();
                // Only direct children of tableLayoutPanel1 are examined. If more than one is
                // checked, the last one in control order wins; if none is checked, mode_of_payment
                // keeps its prior value.
                foreach (RadioButton RB1 in frm.tableLayoutPanel1.Controls.OfType<RadioButton>())
                {
                    if (RB1.Checked)
                    {
                        mode_of_payment = RB1.Text;

                    }
                }
                // Both stamps use the local clock. time1 is 12-hour text such as 03:45 PM, and
                // date1 is in year-month-day order, so stored dates sort correctly as text.
                String time1 = DateTime.Now.ToString("hh:mm tt");
                String date1 = DateTime.Now.ToString("yyyy-MM-dd");


                SQLiteCommand cmd15 = cn.CreateCommand();
                cmd15.CommandType = CommandType.Text;
                // Selects the most recent payment group of the bill. payments_details.paid_amount
                // holds a group number that this method raises by one for each new set of rows, so
                // the rows sharing the bill's highest value are the latest payments. Column
                // positions 0 to 8 follow this SELECT list, and later code indexes by them; for
                // example, Dr[3] is multi_payment, the money amount.
                cmd15.CommandText = "select payment_id,payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                // label78 holds the bill id on the form. The name appears twice in the SQL, and
                // this one parameter serves both places.
                cmd15.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                DataTable dt1 = new DataTable();
                SQLiteDataAdapter adap = new SQLiteDataAdapter(cmd15);
                // dt1 is empty for a bill with no payments, and every later loop over it then does
                // nothing.
                adap.Fill(dt1);


                SQLiteCommand cmd4 = cn.CreateCommand();
                cmd4.CommandType = CommandType.Text;
                // Returns one row even when the bill has no payments, because an aggregate without
                // GROUP BY always yields a row. Its value is then NULL, which reads back through
                // ToString as an empty string.
                cmd4.CommandText = "select max(paid_amount) from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                cmd4.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                DataTable dt2 = new DataTable();
                SQLiteDataAdapter adap1 = new SQLiteDataAdapter(cmd4);
                adap1.Fill(dt2);
                int paid_amount1 = 0;
                // Decides the group number for rows written in this save. An empty result or 0
                // means there is no usable group yet, so numbering starts at 1.
                if ((dt2.Rows[0][0].ToString() == "" && dt2.Rows.Count > 0) || dt2.Rows.Count == 0 || dt2.Rows[0][0].ToString() == "0")
                {
                    paid_amount1 = 1;
                }
                else
                {
                    // Otherwise the next group follows the highest one, so a highest group of 3
                    // gives 4 for rows written now.
                    paid_amount1 = Convert.ToInt32(dt2.Rows[0][0]) + 1;
                }
                SQLiteCommand cmd6 = cn.CreateCommand();
                cmd6.CommandType = CommandType.Text;
                // Reads the bill's running split totals and NEFT total. Columns 0 to 3 are card,
                // cash, paytm and phonepay, and column 4 is neft_amount, matching how the branches
                // below index dt5.
                cmd6.CommandText = "SELECT multi_card,multi_cash,multi_paytm,multi_phonepay,neft_amount from product_billdetail where bill_id=@bill_id";
                cmd6.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                DataTable dt5 = new DataTable();
                SQLiteDataAdapter adap2 = new SQLiteDataAdapter(cmd6);
                // Any branch below that is taken reads dt5.Rows[0], so the bill row must already
                // exist in product_billdetail or that read throws. When no branch matches, all
                // four split totals stay 0 and are written that way wherever they are used.
                adap2.Fill(dt5);
                double multi_card_a = 0;
                double multi_cash_a = 0;
                double multi_paytm_a = 0;
                double multi_phonepe_a = 0;

                // Handles the case where the method is unchanged, or the new method is MULTI, and
                // a positive advance was entered. Advance is parsed as a number here, while the
                // later cases compare its text with "0". Input such as "0.00" therefore matches
                // none of the cases and leaves every split total at 0.
                if ((Class1.ExPayment == Class1.presentPayment || Class1.presentPayment == "MULTI") && Convert.ToDouble(frm.Advance.Text) > 0)
                {
                    // Here a new advance was taken under the same method or into a split, so each
                    // split amount on the form is added to the stored running total. For example, 500 stored plus
                    // 200 entered gives 700.
                    multi_card_a = Convert.ToDouble(dt5.Rows[0][0]) + Convert.ToDouble(frm.multi_card.Text);
                    multi_cash_a = Convert.ToDouble(dt5.Rows[0][1]) + Convert.ToDouble(frm.multi_cash.Text);
                    multi_paytm_a = Convert.ToDouble(dt5.Rows[0][2]) + Convert.ToDouble(frm.multi_paytm.Text);
                    multi_phonepe_a = Convert.ToDouble(dt5.Rows[0][3]) + Convert.ToDouble(frm.multi_Phonepe.Text);
                }
                else if ((Class1.ExPayment == Class1.presentPayment) && (frm.Advance.Text == "0") && Class1.multiPayment_changed == 0)
                {
                    // Same method, no new advance and split amounts not touched: the stored totals
                    // are carried over unchanged.
                    multi_card_a = Convert.ToDouble(dt5.Rows[0][0]);
                    multi_cash_a = Convert.ToDouble(dt5.Rows[0][1]);
                    multi_paytm_a = Convert.ToDouble(dt5.Rows[0][2]);
                    multi_phonepe_a = Convert.ToDouble(dt5.Rows[0][3]);
                }
                else if ((Class1.ExPayment == Class1.presentPayment) && (frm.Advance.Text == "0") && Class1.multiPayment_changed == 1)
                {
                    // Same method and no new advance, but the split amounts were edited
                    // (multiPayment_changed is 1). The parts entered earlier, kept in
                    // Class1.multi_card_val and its siblings, are taken out of each stored total
                    // before the form's new parts are added, so the edit replaces the old part
                    // rather than stacking on it. Example: stored card 700, earlier part 200, new
                    // part 300 gives 700 - 200 + 300 = 800.
                    var a = Convert.ToDouble(dt5.Rows[0][0]) - Class1.multi_card_val;
                    var b = Convert.ToDouble(dt5.Rows[0][1]) - Class1.multi_cash_val;
                    var c = Convert.ToDouble(dt5.Rows[0][2]) - Class1.multi_paytm_val;
                    var d = Convert.ToDouble(dt5.Rows[0][3]) - Class1.multi_phonepe_val;
                    multi_card_a = (a) + Convert.ToDouble(frm.multi_card.Text);
                    multi_cash_a = (b) + Convert.ToDouble(frm.multi_cash.Text);
                    multi_paytm_a = (c) + Convert.ToDouble(frm.multi_paytm.Text);
                    multi_phonepe_a = (d) + Convert.ToDouble(frm.multi_Phonepe.Text);
                }
                else if ((Class1.ExPayment != Class1.presentPayment) && (frm.Advance.Text == "0") && Class1.multiPayment_changed == 1)
                {
                    // Method changed, no new advance, and split amounts edited: the form's parts
                    // are added on top of the stored totals with nothing removed. For example,
                    // stored cash 500 plus 200 entered gives 700.
                    multi_card_a = Convert.ToDouble(dt5.Rows[0][0]) + Convert.ToDouble(frm.multi_card.Text);
                    multi_cash_a = Convert.ToDouble(dt5.Rows[0][1]) + Convert.ToDouble(frm.multi_cash.Text);
                    multi_paytm_a = Convert.ToDouble(dt5.Rows[0][2]) + Convert.ToDouble(frm.multi_paytm.Text);
                    multi_phonepe_a = Convert.ToDouble(dt5.Rows[0][3]) + Convert.ToDouble(frm.multi_Phonepe.Text);
                }
                else if ((Class1.ExPayment == "MULTI") && (Class1.presentPayment != "MULTI") && (frm.Advance.Text == "0") && Class1.multiPayment_changed == 0)
                {
                    // Each row of the latest group has its column 3 amount subtracted from the
                    // stored card, cash, paytm or phonepe total matching its payment type.
                    var a = Convert.ToDouble(dt5.Rows[0][0]) - Basic_Functions.GroupAmountOfType(dt1, "CARD");
                    var b = Convert.ToDouble(dt5.Rows[0][1]) - Basic_Functions.GroupAmountOfType(dt1, "CASH");
                    var c = Convert.ToDouble(dt5.Rows[0][2]) - Basic_Functions.GroupAmountOfType(dt1, "PAYTM");
                    var d = Convert.ToDouble(dt5.Rows[0][3]) - Basic_Functions.GroupAmountOfType(dt1, "PHONEPE");
                    // Example: a stored cash total of 800 with a latest-group CASH row of 300
                    // leaves 500 as multi_cash_a, and this case writes only these reduced totals,
                    // adding nothing from the form.
                    multi_card_a = (a);
                    multi_cash_a = (b);
                    multi_paytm_a = (c);
                    multi_phonepe_a = (d);
                }

                // neft_amt is written only when the new method is NEFT; every other payment branch
                // sends "0" for neft_amount.
                double neft_amt = 0;
                // An empty NEFT amount box gives 0, whatever was stored before.
                if(frm.textBox26.Text == "")
                {
                    neft_amt = 0;
                }
                else
                {
                    if (frm.Advance.Text != "0")
                    {
                        neft_amt = Convert.ToDouble(dt5.Rows[0][4]) + Convert.ToDouble(frm.textBox26.Text);
                    }
                    else
                    {
                        // Without a new advance, a NEFT value held in Class1.neft_payment_val
                        // takes precedence over the box. The box's amount is used only when that
                        // value is empty or "0".
                        if (Class1.neft_payment_val == "" || Class1.neft_payment_val == "0")
                        {
                            neft_amt = Convert.ToDouble(frm.textBox26.Text);
                        }
                        else
                        {
                            neft_amt = Convert.ToDouble(Class1.neft_payment_val);
                        }
                    }
                }
                SQLiteCommand cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                // Rewrites the whole bill header row in one statement. The payment branches below
                // each add their own share of the names in this SET list, so every branch has to
                // bind the same set for each name to receive a value.
                cmd.CommandText = "UPDATE product_billdetail SET bno=@bno,bill_no=@bill_no,edit_date=@edit_date,edit_time=@edit_time,total_basic_price=@total_basic_price,disc_total_amt=@disc_total_amt,basic_aft_disc=@basic_aft_disc,tax_aft_disc=@tax_aft_disc,total_amount=@total_amount,advance_amount=@advance_amount,balance_amount=@balance_amount,paid_amt=@paid_amt,total_paid_amount=@total_paid_amount,mop=@mop,final_mop=@final_mop,multi_phonepay=@multi_phonepay,multi_cash=@multi_cash,multi_card=@multi_card,multi_paytm=@multi_paytm,cheque_no=@cheque_no,cheque_date=@cheque_date,cheque_bank=@cheque_bank,neft_trans_no=@neft_trans_no,neft_date=@neft_date,neft_amount=@neft_amount,nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by,cust_name=@cust_name,cust_phone=@cust_phone,cust_gst=@cust_gst,cust_address=@cust_address,album_no=@album_no,shape=@shape,remarks=@remarks,ord_edited_by=@ord_edited_by,disc_given_by=@disc_given_by,disc_given_to=@disc_given_to,delivery_date=@delivery_date,delivery_time=@delivery_time,delivery_day=@delivery_day,msg=@msg,ord_remarks=@ord_remarks,user_id=@user_id,branch=@branch,status=@status,refunded_amt=@refunded_amt where bill_id=@bill_id";
                cmd.Parameters.Add(new SQLiteParameter("@bno", frm.label64.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox46.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@edit_date", date1));
                cmd.Parameters.Add(new SQLiteParameter("@edit_time", time1));
                cmd.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.Total_basic.Text.ToString()));
                // Discount amounts are written as "0" on every edit, as are disc_given_by and
                // disc_given_to further down.
                cmd.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0"));
                cmd.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.Total_taxableAmt.Text));
                cmd.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.Total_taxAmt.Text));
                cmd.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox4.Text.ToString()));
                // advance_amount, paid_amt and total_paid_amount all take the same textBox77
                // value. That value is also compared with textBox76 later when deciding whether
                // new money came in.
                cmd.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox77.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@balance_amount", Math.Round(Convert.ToDouble(frm.textBox65.Text),2)));
                cmd.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox77.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox77.Text.ToString()));
                // Each payment branch binds the same fifteen names: mop, final_mop, the four split
                // totals, three cheque fields, three NEFT fields and three NC fields. Fields that
                // the chosen method does not use are stored as "0".
                if (Class1.presentPayment == "MULTI")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@mop", "MULTI"));
                    cmd.Parameters.Add(new SQLiteParameter("@final_mop", "MULTI"));
                    // A MULTI bill stores the split totals computed above; these are 0 when none
                    // of the cases matched.
                    cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe_a));
                    cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash_a));
                    cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card_a));
                    cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm_a));
                    // MULTI clears the cheque, NEFT and NC details to "0".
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
                else if (Class1.presentPayment == "CHEQUE")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@mop", "CHEQUE"));
                    cmd.Parameters.Add(new SQLiteParameter("@final_mop", "CHEQUE"));
                    // When the bill is leaving MULTI, the split totals computed above are kept on
                    // the bill; otherwise the splits are cleared to "0". The same choice repeats
                    // in the NEFT, NC and default branches.
                    if (Class1.ExPayment == "MULTI")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm_a));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", "0"));
                    }
                    
                    // Cheque details come straight from the form; dateTimePicker4.Text is stored
                    // in whatever display format the picker shows.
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
                else if (Class1.presentPayment == "NEFT")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@mop", "NEFT"));
                    cmd.Parameters.Add(new SQLiteParameter("@final_mop", "NEFT"));
                    if (Class1.ExPayment == "MULTI")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm_a));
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
                    // Only this branch stores a NEFT reference, a NEFT date and the neft_amt
                    // worked out above.
                    cmd.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.textBox28.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker3.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@neft_amount", neft_amt));
                    cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                    cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                    cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                }
                else if (Class1.presentPayment == "NC")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@mop", "NC"));
                    cmd.Parameters.Add(new SQLiteParameter("@final_mop", "NC"));
                    if (Class1.ExPayment == "MULTI")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm_a));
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
                    // NC customer name and phone come from the form and are stored only under the
                    // NC method.
                    cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.textBox12.Text.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.textBox14.Text.ToString()));
                    // NC approval records the text of radioButton15 when it is checked, and
                    // otherwise the text of radioButton16, even if neither is checked.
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
                    // Any other value of presentPayment is stored as given in both mop and
                    // final_mop, with cheque, NEFT and NC fields cleared.
                    cmd.Parameters.Add(new SQLiteParameter("@mop", Class1.presentPayment));
                    cmd.Parameters.Add(new SQLiteParameter("@final_mop", Class1.presentPayment));
                    if(Class1.ExPayment == "MULTI")
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", multi_phonepe_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card_a));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm_a));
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
                
                // Customer fields are copied exactly as typed, with no placeholder substitution.
                cmd.Parameters.Add(new SQLiteParameter("@cust_name", frm.cust_name.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@cust_phone", frm.cust_phone.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@cust_gst", frm.cust_GST.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox8.Text.ToString()));               
                // A "-" or empty Album_no is stored as "0". Shape, remarks and msg below follow
                // the same placeholder rule.
                if (frm.Album_no.Text == "-" || frm.Album_no.Text == "")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@album_no", "0"));
                }
                else
                {
                    cmd.Parameters.Add(new SQLiteParameter("@album_no", frm.Album_no.Text.ToString()));
                }
               
                if (frm.Shape.Text == "-" || frm.Shape.Text == "")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@shape", "0"));
                }
                else
                {
                    cmd.Parameters.Add(new SQLiteParameter("@shape", frm.Shape.Text.ToString()));
                }
                
                if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@remarks", "0"));
                }
                else
                {
                    cmd.Parameters.Add(new SQLiteParameter("@remarks", frm.Remarks.Text.ToString()));
                }
                // The name in Ord_takenby is recorded as the editor of the order.
                cmd.Parameters.Add(new SQLiteParameter("@ord_edited_by", frm.Ord_takenby.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@disc_given_by", "0"));
                cmd.Parameters.Add(new SQLiteParameter("@disc_given_to", "0"));
                // The delivery date is stored in year-month-day order from the picker's value.
                // delivery_day comes from the same value's DayOfWeek, so it is an English name
                // such as Monday, whatever the culture.
                cmd.Parameters.Add(new SQLiteParameter("@delivery_date", frm.Delivery_date.Value.ToString("yyyy-MM-dd")));
                cmd.Parameters.Add(new SQLiteParameter("@delivery_time", frm.Delivery_time.Text.ToString()));
                cmd.Parameters.Add(new SQLiteParameter("@delivery_day", frm.Delivery_date.Value.DayOfWeek.ToString()));
              
                if (frm.Message.Text == "-" || frm.Message.Text == "")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@msg", "0"));
                }
                else
                {
                    cmd.Parameters.Add(new SQLiteParameter("@msg", frm.Message.Text.ToString()));
                }
                
                // ord_remarks reads the Remarks box too, so remarks and ord_remarks always receive
                // the same value.
                if (frm.Remarks.Text == "-" || frm.Remarks.Text == "")
                {
                    cmd.Parameters.Add(new SQLiteParameter("@ord_remarks", "0"));
                }
                else
                {
                    cmd.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.Remarks.Text.ToString()));
                }
                // user_id comes from Class1.userid, not from a form control.
                cmd.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));

                cmd.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text.ToString()));
                // Saving an edit always sets the bill status back to pending.
                cmd.Parameters.Add(new SQLiteParameter("@status", "pending"));
                // A negative balance means more was paid than is owed. Its absolute value becomes
                // refunded_amt, so a balance of -150 stores 150, while a zero or positive balance
                // stores "0".
                if (Convert.ToDouble(frm.textBox65.Text) < 0)
                {
                    double refundAmt = 0;
                    refundAmt = -1 * Convert.ToDouble(frm.textBox65.Text);
                    cmd.Parameters.Add(new SQLiteParameter("@refunded_amt", refundAmt));
                }
                else
                {
                    cmd.Parameters.Add(new SQLiteParameter("@refunded_amt", "0"));
                }
                // bill_id is added last, but the parameters are matched by name, so their order in
                // the collection does not matter.
                cmd.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                // If no product_billdetail row has this bill_id, the UPDATE changes nothing and
                // raises no error.
                cmd.ExecuteNonQuery();

                // cmd2 is reused for every grid row. Its text is replaced for each write and its
                // parameters are cleared after each execution, so a row does not inherit the
                // previous row's values.
                SQLiteCommand cmd2 = cn.CreateCommand();
                cmd2.CommandType = CommandType.Text;
                // Upserts each grid row into billed_product. The row's product id (Column1) and
                // the bill id decide whether existing lines are updated or a new line is inserted.
                foreach (DataGridViewRow dr in frm.dataGridView1.Rows)
                {
                    // Finds the lines of this product that are already on this bill.
                    SQLiteCommand cmd1 = new SQLiteCommand("select * from billed_product where pr_id=@pr_id and bill_id=@bill_id", cn);
                    cmd1.Parameters.Add(new SQLiteParameter("@pr_id", dr.Cells["Column1"].Value?.ToString()));
                    cmd1.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                    // ExecuteNonQuery runs the SELECT once without using its result; the adapter
                    // below runs it again to fill dt.
                    cmd1.ExecuteNonQuery();
                    SQLiteDataAdapter adapt = new SQLiteDataAdapter(cmd1);
                    DataTable dt = new DataTable();
                    adapt.Fill(dt);

                    // Existing lines are updated in place; a product that is not yet on the bill
                    // falls through to the insert branch.
                    if (dt.Rows.Count != 0)
                    {

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Column 25 of the stored row is compared as an integer with Column1.
                            // Only rows where the two are equal are rewritten, and every such row
                            // receives the same grid values.
                            if (Convert.ToInt32(dr.Cells["Column1"].Value) == Convert.ToInt32(dt.Rows[i][25]))
                            {

                                int pr_id1 = Convert.ToInt32(dr.Cells["Column1"].Value);
                                // Column 0 of the stored row is its key. It is converted to an int
                                // and then back to text for the WHERE clause below.
                                int bill_pr_id = Convert.ToInt32(dt.Rows[i][0]);
                                // Rewrites every line field from the grid, marks the line pending
                                // with sd_status running, and sets edit_status to '0', which keeps
                                // the line out of the blanking step after the loop. hsn_code is
                                // not in this SET list, so an existing line keeps its stored HSN
                                // code.
                                cmd2.CommandText = "UPDATE  billed_product SET product_name=@product_name,uom=@uom,quantity=@quantity,pc_qty=@pc_qty,basic_rate=@basic_rate,basic_price=@basic_price,price=@price,disc_per=@disc_per,disc_amount=@disc_amount,item_taxable_amt=@item_taxable_amt,tax_percentage=@tax_percentage,sgst_tax=@sgst_tax,cgst_tax=@cgst_tax,item_tax_amt=@item_tax_amt,sgst_base_tax_amt=@sgst_base_tax_amt,sgst_tax_amount=@sgst_tax_amount,cgst_base_tax_amt=@cgst_base_tax_amt,cgst_tax_amount=@cgst_tax_amount,total_price=@total_price,bill_status=@bill_status,pr_id=@pr_id,cat_name=@cat_name,bill_id=@bill_id,edit_status=@edit_status,disc_type=@disc_type,sd_status=@sd_status,product_no=@product_no where bill_pr_id =" + bill_pr_id.ToString() + " ";
                                cmd2.Parameters.Add(new SQLiteParameter("@product_name", dr.Cells["Column2"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@uom", dr.Cells["Column6"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@quantity", dr.Cells["Column4"].Value));
                                // pc_qty is always 1, and the two discount fields are fixed at
                                // "0.00", in both the update and the insert.
                                cmd2.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                                cmd2.Parameters.Add(new SQLiteParameter("@basic_rate", dr.Cells["Column3"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@basic_price", dr.Cells["Column5"].Value));
                                // Column44 feeds both price and item_taxable_amt, so the two are
                                // equal for every line saved here.
                                cmd2.Parameters.Add(new SQLiteParameter("@price", dr.Cells["Column44"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_per", "0.00"));
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_amount", "0.00"));
                                cmd2.Parameters.Add(new SQLiteParameter("@item_taxable_amt", dr.Cells["Column44"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@tax_percentage", dr.Cells["Column7"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax", dr.Cells["Column34"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax", dr.Cells["Column35"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@item_tax_amt", dr.Cells["Column40"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", dr.Cells["Column36"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", dr.Cells["Column41"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", dr.Cells["Column37"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", dr.Cells["Column42"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@total_price", dr.Cells["Column10"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                                cmd2.Parameters.Add(new SQLiteParameter("@pr_id", dr.Cells["Column1"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@cat_name", dr.Cells["Column45"].Value));
                                cmd2.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                                cmd2.Parameters.Add(new SQLiteParameter("@edit_status", "0"));
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                                cmd2.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                                cmd2.Parameters.Add(new SQLiteParameter("@product_no", dr.Cells["product_no"].Value));

                                cmd2.ExecuteNonQuery();
                                // Clearing the parameters here lets the next grid row add the same
                                // names again.
                                cmd2.Parameters.Clear();

                            }
                        }
                    }
                    else
                    {
                        // A new line takes its hsn_code from Column14 and is given no edit_status,
                        // so that column gets whatever the table assigns to new rows.
                        cmd2.CommandText = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,disc_type,hsn_code,sd_status,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@disc_type,@hsn_code,@sd_status,@product_no)";
                        cmd2.Parameters.Add(new SQLiteParameter("@product_name", dr.Cells["Column2"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@uom", dr.Cells["Column6"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@quantity", dr.Cells["Column4"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                        cmd2.Parameters.Add(new SQLiteParameter("@basic_rate", dr.Cells["Column3"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@basic_price", dr.Cells["Column5"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@price", dr.Cells["Column44"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@disc_per", "0.00"));
                        cmd2.Parameters.Add(new SQLiteParameter("@disc_amount", "0.00"));
                        cmd2.Parameters.Add(new SQLiteParameter("@item_taxable_amt", dr.Cells["Column44"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@tax_percentage", dr.Cells["Column7"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax", dr.Cells["Column34"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax", dr.Cells["Column35"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@item_tax_amt", dr.Cells["Column40"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", dr.Cells["Column36"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", dr.Cells["Column41"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", dr.Cells["Column37"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", dr.Cells["Column42"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@total_price", dr.Cells["Column10"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                        cmd2.Parameters.Add(new SQLiteParameter("@pr_id", dr.Cells["Column1"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@cat_name", dr.Cells["Column45"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                        cmd2.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@hsn_code", dr.Cells["Column14"].Value));
                        cmd2.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                        cmd2.Parameters.Add(new SQLiteParameter("@product_no", dr.Cells["product_no"].Value));


                        cmd2.ExecuteNonQuery();
                        cmd2.Parameters.Clear();

                    }
                }
                // Collects the lines of the bill that are still flagged with edit_status '1'.
                // Lines just rewritten from the grid now carry '0' and are not among them.
                SQLiteCommand cmd7 = new SQLiteCommand("select * from billed_product where bill_id=@bill_id and edit_status='1'", cn);
                cmd7.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                cmd7.ExecuteNonQuery();
                SQLiteDataAdapter adapt7 = new SQLiteDataAdapter(cmd7);
                DataTable dt7 = new DataTable();
                adapt7.Fill(dt7);
                // dt7 is a freshly created DataTable; an empty result simply skips the loop.
                if (dt7 != null)
                {
                    for (int i = 0; i < dt7.Rows.Count; i++)
                    {
                        int bd_pr_id = Convert.ToInt32(dt7.Rows[i][0]);
                        SQLiteCommand cmd5 = cn.CreateCommand();
                        cmd5.CommandType = CommandType.Text;
                        // Blanks every flagged line of the bill to '0' values while keeping the
                        // rows and their flag. The WHERE clause covers all flagged lines of the
                        // bill rather than the one at index i, so each pass repeats the same
                        // change; with three flagged lines the statement runs three times with the
                        // same outcome.
                        cmd5.CommandText = "UPDATE billed_product SET product_name='0',uom='0',quantity='0',pc_qty='0',basic_rate='0',basic_price='0',price='0',disc_per='0',disc_amount='0',item_taxable_amt='0',tax_percentage='0',sgst_tax='0',cgst_tax='0',item_tax_amt='0',sgst_base_tax_amt='0',sgst_tax_amount='0',cgst_base_tax_amt='0',cgst_tax_amount='0',total_price='0',bill_status='0',pr_id='0',cat_name='0',disc_type='0',hsn_code='0',sd_status='running',product_no='0' where bill_id=@bill_id and edit_status='1'";
                        // The bill id for this statement is taken from column 24 of the flagged
                        // row, not from label78.
                        cmd5.Parameters.Add(new SQLiteParameter("@bill_id", dt7.Rows[i][24]));
                        cmd5.ExecuteNonQuery();
                    }
                }
                // New money came in when textBox77 exceeds textBox76 and Advance is not "0". A new
                // payments_details group numbered paid_amount1 is then appended; for example, with
                // latest group 3, the new rows go in as group 4. Otherwise the latest group is
                // reversed, replaced or rewritten below.
                if ((Convert.ToDouble(frm.textBox77.Text) > Convert.ToDouble(frm.textBox76.Text)) && frm.Advance.Text != "0")
                {
                    if (Class1.presentPayment != "MULTI")
                    {
                        SQLiteCommand cmd3 = cn.CreateCommand();
                        cmd3.CommandType = CommandType.Text;
                        // The single-method insert records the Advance text as the amount under
                        // presentPayment, with today's date and the bill id from label78.
                        cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                        cmd3.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                        cmd3.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                        cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.Advance.Text));
                        cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                        cmd3.Parameters.Add(new SQLiteParameter("@bill_id", frm.label78.Text));
                        cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                        cmd3.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                        // paid_amount here is the group number, not a money amount; the money goes
                        // in multi_payment.
                        cmd3.Parameters.Add(new SQLiteParameter("@paid_amount", paid_amount1));
                        cmd3.ExecuteNonQuery();
                    }
                    else
                    {
                        // For MULTI, one row is appended for each split box whose text is not
                        // exactly "0", and all of them share group paid_amount1. An empty box is
                        // not "0" and is still inserted.
                        if (frm.multi_card.Text != "0")
                        {
                            SQLiteCommand cmd3 = cn.CreateCommand();
                            cmd3.CommandType = CommandType.Text;
                            // The date and group number are built into the SQL text. The bill id
                            // for split rows comes from Class1.bill_id rather than label78, so the
                            // two need to refer to the same bill for the payments to land on it.
                            cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CARD',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                            cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            cmd3.ExecuteNonQuery();
                        }
                        if (frm.multi_cash.Text != "0")
                        {
                            SQLiteCommand cmd3 = cn.CreateCommand();
                            cmd3.CommandType = CommandType.Text;
                            cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CASH',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                            cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            cmd3.ExecuteNonQuery();
                        }
                        if (frm.multi_paytm.Text != "0")
                        {
                            SQLiteCommand cmd3 = cn.CreateCommand();
                            cmd3.CommandType = CommandType.Text;
                            cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PAYTM',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                            cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            cmd3.ExecuteNonQuery();
                        }
                        if (frm.multi_Phonepe.Text != "0")
                        {
                            SQLiteCommand cmd3 = cn.CreateCommand();
                            cmd3.CommandType = CommandType.Text;
                            cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PHONEPE',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                            cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                            cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // No new money: what happens to the latest payment group depends on whether
                    // ExPayment and presentPayment differ.
                    if(Class1.ExPayment != Class1.presentPayment)
                    {
                        // Switch between two single methods: every row of the latest group is
                        // reversed and booked again under the new method.
                        if (Class1.presentPayment != "MULTI" && Class1.ExPayment != "MULTI")
                        {
                            foreach (DataRow Dr in dt1.Rows)
                            {
                                SQLiteCommand cmd3 = cn.CreateCommand();
                                cmd3.CommandType = CommandType.Text;
                                // The reversal row carries the negated amount under the old type,
                                // date, branch, bill and user, in group paid_amount1.
                                double new_paidAmt = -1 * Convert.ToDouble(Dr[3]);
                                cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                                cmd3.Parameters.Add(new SQLiteParameter("@payment_date", Dr[1].ToString()));
                                cmd3.Parameters.Add(new SQLiteParameter("@payment_types", Dr[2].ToString()));
                                cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", new_paidAmt));
                                cmd3.Parameters.Add(new SQLiteParameter("@branch", Dr[4].ToString()));
                                cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Dr[5]));
                                cmd3.Parameters.Add(new SQLiteParameter("@user_name", Dr[6].ToString()));
                                cmd3.ExecuteNonQuery();

                                // The replacement row carries the original amount under
                                // presentPayment, in the group after that. Example: latest group 2
                                // holds CASH 500 and the method becomes CARD. paid_amount1 is 3,
                                // so CASH -500 is written as group 3 and CARD 500 as group 4.
                                int paid_amount = paid_amount1 + 1;
                                SQLiteCommand cmd5 = cn.CreateCommand();
                                cmd5.CommandType = CommandType.Text;
                                cmd5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                cmd5.Parameters.Add(new SQLiteParameter("@payment_date", Dr[1].ToString()));
                                cmd5.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                                cmd5.Parameters.Add(new SQLiteParameter("@multi_payment", Dr[3]));
                                cmd5.Parameters.Add(new SQLiteParameter("@branch", Dr[4].ToString()));
                                cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Dr[5]));
                                cmd5.Parameters.Add(new SQLiteParameter("@user_name", Dr[6].ToString()));
                                cmd5.ExecuteNonQuery();

                            }
                        }
                        // Switch from a single method to MULTI. All rows of the latest group are
                        // reversed in group paid_amount1, then each split box that is not "0" is
                        // booked in group paid_amount1 + 1 with today's date.
                        if (Class1.presentPayment == "MULTI" && Class1.ExPayment != "MULTI")
                        {
                            // Any exception inside this block is caught and dropped. Rows already
                            // inserted stay in place, and the method goes on to the following
                            // steps.
                            try
                            {
                                foreach (DataRow Dr in dt1.Rows)
                                {
                                    SQLiteCommand cmd3 = cn.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    double new_paidAmt = -1 * Convert.ToDouble(Dr[3]);
                                    cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                                    cmd3.Parameters.Add(new SQLiteParameter("@payment_date", Dr[1].ToString()));
                                    cmd3.Parameters.Add(new SQLiteParameter("@payment_types", Dr[2].ToString()));
                                    cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", new_paidAmt));
                                    cmd3.Parameters.Add(new SQLiteParameter("@branch", Dr[4].ToString()));
                                    cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Dr[5]));
                                    cmd3.Parameters.Add(new SQLiteParameter("@user_name", Dr[6].ToString()));
                                    cmd3.ExecuteNonQuery();
                                }
                                // The split parts are inserted once, after all old rows have been reversed.

                                    if (frm.multi_card.Text != "0")
                                    {
                                        // All split rows share this group number, one above the
                                        // reversal group.
                                        int paid_amount = paid_amount1 + 1;
                                        SQLiteCommand cmd5 = cn.CreateCommand();
                                        cmd5.CommandType = CommandType.Text;
                                        cmd5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CARD',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                        // The split amount is taken as the box's text, and the
                                        // bill id comes from Class1.bill_id, as in the new-money
                                        // MULTI inserts.
                                        cmd5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd5.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd5.ExecuteNonQuery();
                                    }
                                    if (frm.multi_cash.Text != "0")
                                    {
                                        int paid_amount = paid_amount1 + 1;
                                        SQLiteCommand cmd5 = cn.CreateCommand();
                                        cmd5.CommandType = CommandType.Text;
                                        cmd5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','CASH',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                        cmd5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd5.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd5.ExecuteNonQuery();
                                    }
                                    if (frm.multi_paytm.Text != "0")
                                    {
                                        int paid_amount = paid_amount1 + 1;
                                        SQLiteCommand cmd5 = cn.CreateCommand();
                                        cmd5.CommandType = CommandType.Text;
                                        cmd5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PAYTM',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                        cmd5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd5.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd5.ExecuteNonQuery();
                                    }
                                    if (frm.multi_Phonepe.Text != "0")
                                    {
                                        int paid_amount = paid_amount1 + 1;
                                        SQLiteCommand cmd5 = cn.CreateCommand();
                                        cmd5.CommandType = CommandType.Text;
                                        cmd5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "','PHONEPE',@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                        cmd5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                        cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                        cmd5.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                        cmd5.ExecuteNonQuery();
                                    }

                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Switch from MULTI to a single method; exceptions here are caught and
                        // discarded in the same way as in the block above.
                        try
                        {
                            //MULTI TO OTHER PAYMENT
                            foreach (DataRow Dr in dt1.Rows)
                            {
                                // The check is repeated for each row but does not depend on the
                                // row, so either every row of the latest group is reversed or none
                                // is.
                                if (Class1.presentPayment != "MULTI" && Class1.ExPayment == "MULTI")
                                {
                                    SQLiteCommand cmd3 = cn.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    double new_paidAmt = -1 * Convert.ToDouble(Dr[3]);
                                    cmd3.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount1.ToString() + ")";
                                    cmd3.Parameters.Add(new SQLiteParameter("@payment_date", Dr[1].ToString()));
                                    cmd3.Parameters.Add(new SQLiteParameter("@payment_types", Dr[2].ToString()));
                                    cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", new_paidAmt));
                                    cmd3.Parameters.Add(new SQLiteParameter("@branch", Dr[4].ToString()));
                                    cmd3.Parameters.Add(new SQLiteParameter("@bill_id", Dr[5]));
                                    cmd3.Parameters.Add(new SQLiteParameter("@user_name", Dr[6].ToString()));
                                    cmd3.ExecuteNonQuery();
                                }
                            }
                            if (Class1.presentPayment != "MULTI" && Class1.ExPayment == "MULTI")
                            {
                                // A single replacement row goes into the next group under the new
                                // method. Its amount is the text of lp_advance, and it carries
                                // today's date rather than the old rows' dates.
                                int paid_amount = paid_amount1 + 1;
                                //New Payments Entry
                                SQLiteCommand cmd5 = cn.CreateCommand();
                                cmd5.CommandType = CommandType.Text;
                                cmd5.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values('" + DateTime.Today.ToString("yyyy-MM-dd") + "',@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending'," + paid_amount.ToString() + ")";
                                cmd5.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                                cmd5.Parameters.Add(new SQLiteParameter("@multi_payment", frm.lp_advance.Text));
                                cmd5.Parameters.Add(new SQLiteParameter("@branch", frm.textBox55.Text));
                                cmd5.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                cmd5.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                                cmd5.ExecuteNonQuery();
                            }
                            
                        }
                        catch
                        {

                        }

                    }

                  //Same payments update
                  if(Class1.ExPayment == Class1.presentPayment)
                    {
                        // Same method, not MULTI: the latest group's rows are only re-marked
                        // pending under the same type, and their amounts and dates stay as stored.
                        if (Class1.presentPayment != "MULTI")
                        {
                            foreach (DataRow Dr in dt1.Rows)
                            {
                                SQLiteCommand cmd3 = cn.CreateCommand();
                                cmd3.CommandType = CommandType.Text;
                                // Each row is addressed by its payment_id, which comes from column
                                // 0 of dt1.
                                cmd3.CommandText = "update payments_details SET payment_types = @payment_types,payment_status='pending' where payment_id =" + Dr[0].ToString() + "";
                                cmd3.Parameters.Add(new SQLiteParameter("@payment_types", Class1.presentPayment));
                                cmd3.ExecuteNonQuery();
                            }
                        }
                        else if (Class1.presentPayment == "MULTI")
                        {
                            // Same method, MULTI: the split rows are addressed through ids held in
                            // Class1 (multi_cardID and the others), not through dt1, and an id of
                            // 0 skips that split. The loop repeats the same four updates once per
                            // row of dt1, which gives the same end result, and does nothing when
                            // dt1 is empty.
                            foreach (DataRow Dr in dt1.Rows)
                            {

                                if (Class1.multi_cardID != 0)
                                {
                                    SQLiteCommand cmd3 = cn.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    // Overwrites the card row's date with today, its amount with
                                    // the multi_card box and its user with Class1.userid. The row
                                    // stays in its original group because paid_amount is not
                                    // changed.
                                    cmd3.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='CARD',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.multi_cardID.ToString();
                                    cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_card.Text));
                                    cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                    cmd3.ExecuteNonQuery();
                                }
                                if (Class1.multi_cashID != 0)
                                {
                                    SQLiteCommand cmd3 = cn.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    cmd3.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='CASH',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.multi_cashID.ToString();
                                    cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_cash.Text));
                                    cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                    cmd3.ExecuteNonQuery();
                                }
                                if (Class1.multi_paytmID != 0)
                                {
                                    SQLiteCommand cmd3 = cn.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    cmd3.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='PAYTM',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.multi_paytmID.ToString();
                                    cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_paytm.Text));
                                    cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                    cmd3.ExecuteNonQuery();
                                }
                                if (Class1.multi_phonepeID != 0)
                                {
                                    SQLiteCommand cmd3 = cn.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    cmd3.CommandText = "update payments_details set payment_date='" + DateTime.Today.ToString("yyyy-MM-dd") + "',payment_types='PHONEPE',multi_payment=@multi_payment,user_name=@user_name,payment_status='pending' where payment_id=" + Class1.multi_phonepeID.ToString();
                                    cmd3.Parameters.Add(new SQLiteParameter("@multi_payment", frm.multi_Phonepe.Text));
                                    cmd3.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid.ToString()));
                                    cmd3.ExecuteNonQuery();
                                }
                            }
                        }
                        
                    }
                    
                   

                }
                

                cn.Close();
            }
            // Reset after every completed save, so an edited-split flag affects only the save it
            // was set for; if an exception escapes earlier, the flag keeps its value.
            Class1.multiPayment_changed = 0;
        }
    }
}
