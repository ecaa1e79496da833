/*
 * Turns an advance order bill into a closed invoice in the local SQLite database, reading every
 * input from the MainForm window that is already open rather than from this instance. Over one
 * connection it works out the bill's next payment sequence number and the next invoice number in
 * either the credit or the non-credit series for the current fiscal year. It then records the
 * payment mode and its details on product_billdetail and writes the invoice totals. After that it
 * closes the bill's billed_product rows, resets MainForm's static invoice values and adds pending
 * payments_details rows. Once the connection is released it sends the customer a delivery text
 * message over HTTP. The invoice update is the gate: if it throws, the method returns before the
 * product, payment and message steps run.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Derives from MainForm but drives the window already open under the name "MainForm" through
    /// frm; from the base it uses only mode_of_payment, reached unqualified, and MainForm's static
    /// in_no and invoice_no.
    /// </summary>
    class Combo_Invoice:MainForm
    {
        /// <summary>
        /// Looked up by form name when the object is built; if no form with that name is open,
        /// Application.OpenForms returns null and every frm access in comb_invoice_creation throws
        /// NullReferenceException.
        /// </summary>
        MainForm frm = (MainForm)Application.OpenForms["MainForm"];

        /// <summary>
        /// Runs all database steps on one connection with no transaction, so each ExecuteNonQuery
        /// takes effect at once and a later failure does not undo the earlier ones.
        /// </summary>
        public void comb_invoice_creation()
        {

            // The connection string is read from the "localdatabase" entry in the application
            // configuration, and the using block closes the connection before the message step at
            // the end.
            using (SQLiteConnection db = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {

                db.Close(); db.Open();
                // The time is taken once as 12-hour text with AM/PM and the date as ISO text, and
                // both are written to the invoice row later.
                string invoice_time = DateTime.Now.ToString("hh:mm tt");
                string invoice_date = DateTime.Now.ToString("yyyy-MM-dd");
                // pm_no becomes the payment sequence number stored with the new payment rows,
                // in_no the numeric invoice counter and inv_num the full invoice number text.
                int pm_no = 0, in_no = 0; string inv_num = "";

                // The text of the checked radio button in tableLayoutPanel14 becomes the payment
                // mode, and the branches below compare it against NC, MULTI, CHEQUE and NEFT. If
                // no button is checked, mode_of_payment keeps whatever value it already held, and
                // the final null branch below covers the unset case.
                foreach (var radio in frm.tableLayoutPanel14.Controls.OfType<RadioButton>())
                {
                    if (radio.Checked)
                    {
                        mode_of_payment = radio.Text;
                    }

                }

                SQLiteCommand do_command_x = db.CreateCommand();
                do_command_x.CommandType = CommandType.Text;
                // Reads the largest paid_amount on payments_details for this bill. The payment
                // rows inserted later store pm_no in that column, so it works as a per-bill
                // sequence.
                do_command_x.CommandText = "select max(paid_amount) from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                do_command_x.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                DataTable table_pm_no = new DataTable();
                SQLiteDataAdapter ad_x = new SQLiteDataAdapter(do_command_x);
                ad_x.Fill(table_pm_no);
                pm_no = 0;
                // A NULL maximum (no payments yet for the bill) or a maximum of 0 starts the
                // sequence at 1. Otherwise the next number is one past it, e.g. a stored maximum
                // of 3 gives pm_no 4.
                if (table_pm_no.Rows[0][0].ToString() == ""||table_pm_no.Rows.Count==0||table_pm_no.Rows[0][0].ToString()=="0")
                {
                    pm_no = 1;
                }
                else
                {

                    pm_no = Convert.ToInt32(table_pm_no.Rows[0][0])+ 1;
                }


                in_no = 0;
                SQLiteCommand cmd1 = db.CreateCommand();
                cmd1.CommandType = CommandType.Text;
                // The first row's invoice_prefix is used as the leading part of every invoice
                // number built below.
                cmd1.CommandText = "select invoice_prefix from outlet_deatils";

                DataTable table1 = new DataTable();
                SQLiteDataAdapter ad1 = new SQLiteDataAdapter(cmd1);
                ad1.Fill(table1);
                SQLiteCommand max_in_no_cmd = db.CreateCommand();
                max_in_no_cmd.CommandType = CommandType.Text;
                // c_cust_gst holding "0" or empty selects the non-credit series (mop other than
                // 'CREDIT'). Any other value selects the credit series, and the later updates then
                // also set mop to 'CREDIT'. Each series is counted separately within the
                // Class1.fy_start to Class1.fy_end window.
                if (frm.c_cust_gst.Text == "0"|| frm.c_cust_gst.Text == "")
                {
                    max_in_no_cmd.CommandText = "select max(in_no) from product_billdetail where mop!='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end";
                }
                else
                {
                    max_in_no_cmd.CommandText = "select max(in_no) from product_billdetail where mop='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end";
                }
                // The fiscal year bounds are passed as text, so BETWEEN compares them as strings
                // against invoice_date, which this method writes as yyyy-MM-dd.
                max_in_no_cmd.Parameters.Add(new SQLiteParameter("@fy_start", Convert.ToString(Class1.fy_start)));
                max_in_no_cmd.Parameters.Add(new SQLiteParameter("@fy_end", Convert.ToString(Class1.fy_end)));
                DataTable max_in_no_table = new DataTable();
                SQLiteDataAdapter max_in_no_adapter = new SQLiteDataAdapter(max_in_no_cmd);
                max_in_no_adapter.Fill(max_in_no_table);

                // No invoice yet in the chosen series for this fiscal year starts it at 1.
                if (max_in_no_table.Rows.Count == 0 || string.IsNullOrEmpty(max_in_no_table.Rows[0][0].ToString()))
                {
                    string invn = String.Empty;
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        // Non-credit numbers are prefix, then Class1.fy, then six digits; credit
                        // numbers add "CR" after the prefix and use four digits.
                        invn = table1.Rows[0][0].ToString() + Class1.fy + "000001";
                    }
                    else
                    {
                        invn = table1.Rows[0][0].ToString() + "CR" + Class1.fy + "0001";
                    }
                    inv_num = invn.ToString();
                    in_no = 1;

                }
                else
                {
                    // The next counter is one past the series maximum, e.g. a maximum of 41 gives
                    // in_no 42.
                    in_no = Convert.ToInt32(max_in_no_table.Rows[0][0]) + 1;
                    String in_no_text = in_no.ToString();
                    String zero_pad = "";

                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        // Pads to six digits by adding one zero for each position from the
                        // counter's length up to 5. For example, 42 has length 2, so i runs 2 to 5
                        // and adds four zeros, giving "000042". A counter of seven or more digits
                        // gets no padding.
                        for (int i = in_no_text.Length; i <= 5; i++)
                        {
                            zero_pad += "0";

                        }

                        string invn = String.Empty;

                        invn = table1.Rows[0][0].ToString() + Class1.fy + zero_pad + in_no;
                        inv_num = invn.ToString();


                    }
                    else
                    {
                        // Pads to four digits the same way, so 42 gives "0042", matching the
                        // "0001" used for the first credit invoice.
                        for (int i = in_no_text.Length; i <= 3; i++)
                        {
                            zero_pad += "0";

                        }

                        string invn = String.Empty;

                        invn = table1.Rows[0][0].ToString() + "CR" + Class1.fy + zero_pad + in_no;
                        inv_num = invn.ToString();


                    }
                    in_no = Convert.ToInt32(max_in_no_table.Rows[0][0]) + 1;

                }


                // Each payment-mode branch writes final_mop and that mode's own columns. In the
                // credit series each one also sets mop to 'CREDIT', which places the bill in the
                // credit numbering from then on.
                if (mode_of_payment == "NC")
                {
                    SQLiteCommand docommand = db.CreateCommand();
                    docommand.CommandType = CommandType.Text;
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        // radioButton15 checked stores its text as the approver; otherwise
                        // radioButton16's text is stored, even when neither is checked.
                        if (frm.radioButton15.Checked)
                        {
                            docommand.CommandText = "UPDATE  product_billdetail SET final_mop='NC',nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by where bill_id =@bill_id";
                            docommand.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton15.Text));
                        }
                        else
                        {
                            docommand.CommandText = "UPDATE  product_billdetail SET final_mop='NC',nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by where bill_id =@bill_id";
                            docommand.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton16.Text));
                        }
                    }
                    else {
                        if (frm.radioButton15.Checked)
                        {
                            docommand.CommandText = "UPDATE  product_billdetail SET mop='CREDIT',final_mop='NC',nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by where bill_id =@bill_id";
                            docommand.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton15.Text));
                        }
                        else
                        {
                            docommand.CommandText = "UPDATE  product_billdetail SET mop='CREDIT',final_mop='NC',nc_cust_name=@nc_cust_name,nc_cust_phone=@nc_cust_phone,nc_approved_by=@nc_approved_by where bill_id =@bill_id";
                            docommand.Parameters.Add(new SQLiteParameter("@nc_approved_by", frm.radioButton16.Text));
                        }
                    }
                    // The customer name and phone for the NC entry come from textBox12 and
                    // textBox14 and are bound after the branch-specific approver parameter.
                    docommand.Parameters.Add(new SQLiteParameter("@nc_cust_name", frm.textBox12.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@nc_cust_phone", frm.textBox14.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    docommand.ExecuteNonQuery();
                }
                else if (mode_of_payment == "MULTI")
                {
                    // The split totals already stored on the bill are read first so that the
                    // amounts entered now are added to them instead of replacing them.
                    SQLiteCommand docommand = db.CreateCommand();
                    docommand.CommandType = CommandType.Text;
                    docommand.CommandText = "SELECT multi_card,multi_cash,multi_paytm from product_billdetail where bill_id=@bill_id";
                    docommand.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    DataTable dt = new DataTable();
                    SQLiteDataAdapter ad = new SQLiteDataAdapter(docommand);
                    ad.Fill(dt);
                    double multi_card = Convert.ToDouble(dt.Rows[0][0]) + Convert.ToDouble(frm.multi_card.Text);
                    double multi_cash = Convert.ToDouble(dt.Rows[0][1]) + Convert.ToDouble(frm.multi_cash.Text);
                    double multi_paytm = Convert.ToDouble(dt.Rows[0][2]) + Convert.ToDouble(frm.multi_paytm.Text);
                    SQLiteCommand docommand1 = db.CreateCommand();
                    docommand1.CommandType = CommandType.Text;
                    // The sums are written back together with final_mop 'MULTI'; the credit series
                    // also gets mop 'CREDIT'.
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        docommand1.CommandText = "UPDATE  product_billdetail SET final_mop='MULTI',multi_paytm=@multi_paytm,multi_card=@multi_card,multi_cash=@multi_cash where bill_id =@bill_id";
                    }
                    else
                    {
                        docommand1.CommandText = "UPDATE  product_billdetail SET mop='CREDIT',final_mop='MULTI',multi_paytm=@multi_paytm,multi_card=@multi_card,multi_cash=@multi_cash where bill_id =@bill_id";
                    }
                    docommand1.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm));
                    docommand1.Parameters.Add(new SQLiteParameter("@multi_card", multi_card));
                    docommand1.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash));
                    docommand1.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    docommand1.ExecuteNonQuery();

                }
                else if (mode_of_payment == "CHEQUE")
                {
                    SQLiteCommand docommand = db.CreateCommand();
                    docommand.CommandType = CommandType.Text;
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET final_mop='CHEQUE',cheque_no=@cheque_no,cheque_date=@cheque_date,cheque_bank=@cheque_bank where bill_id =@bill_id";
                    }
                    else
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET mop='CREDIT',final_mop='CHEQUE',cheque_no=@cheque_no,cheque_date=@cheque_date,cheque_bank=@cheque_bank where bill_id =@bill_id";
                    }
                    // The cheque date is stored as the DateTimePicker's display text, so its
                    // format follows the picker's format setting.
                    docommand.Parameters.Add(new SQLiteParameter("@cheque_no", frm.c_cq_num.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@cheque_date", frm.dateTimePicker2.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@cheque_bank", frm.c_cq_bank.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    docommand.ExecuteNonQuery();

                }
                else if (mode_of_payment == "NEFT")
                {
                    // NEFT stores the transaction number, the picker's display text as the date,
                    // and the entered amount as text, with no numeric check.
                    SQLiteCommand docommand = db.CreateCommand();
                    docommand.CommandType = CommandType.Text;
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET final_mop='NEFT', neft_trans_no=@neft_trans_no,neft_date=@neft_date,neft_amount=@neft_amount where bill_id =@bill_id";
                    }
                    else
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET mop='CREDIT',final_mop='NEFT',neft_trans_no=@neft_trans_no,neft_date=@neft_date,neft_amount=@neft_amount where bill_id =@bill_id";
                    }
                    docommand.Parameters.Add(new SQLiteParameter("@neft_trans_no", frm.c_neft_tr_num.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@neft_date", frm.dateTimePicker1.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@neft_amount", frm.c_neft_amt.Text));
                    docommand.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    docommand.ExecuteNonQuery();

                }
              else  if (mode_of_payment!=null)
                {
                    // Any other non-null mode text, including an empty string, is stored verbatim
                    // as final_mop.
                    SQLiteCommand docommand = db.CreateCommand();
                    docommand.CommandType = CommandType.Text;
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET final_mop=@final_mop where bill_id =@bill_id";
                    }
                    else
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET mop='CREDIT',final_mop=@final_mop where bill_id =@bill_id";
                    }
                    docommand.Parameters.Add(new SQLiteParameter("@final_mop", mode_of_payment));
                    docommand.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    docommand.ExecuteNonQuery();
                }
                else
                {
                    // With no payment mode, a non-credit bill is left unchanged here (the command
                    // is never run), while a credit bill only gets mop set to 'CREDIT'.
                    SQLiteCommand docommand = db.CreateCommand();
                    docommand.CommandType = CommandType.Text;
                    if (frm.c_cust_gst.Text == "0" || frm.c_cust_gst.Text == "")
                    {
                    }
                    else
                    {
                        docommand.CommandText = "UPDATE  product_billdetail SET mop='CREDIT' where bill_id =@bill_id";
                        docommand.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                        docommand.ExecuteNonQuery();
                    }
                   
                }


                // A failure here is shown to the user and the method returns without closing
                // billed_product rows or recording payments.
                try
                {
                    SQLiteCommand docommand1 = db.CreateCommand();
                    docommand1.CommandType = CommandType.Text;
                   // Writes the invoice number and counter, marks the bill settled and closed with
                   // balance_amount 0, and copies the totals shown on the form.
                   docommand1.CommandText = "UPDATE product_billdetail SET in_no=@in_no,invoice_no=@invoice_no,invoice_date=@invoice_date,invoice_time=@invoice_time,balance_amount=@balance_amount,paid_amt=@paid_amt,total_paid_amount=@total_paid_amount,stlmnt_date=@stlmnt_date,stlmnt_status=@stlmnt_status, total_basic_price=@total_basic_price,disc_total_amt=@disc_total_amt,basic_aft_disc=@basic_aft_disc,tax_aft_disc=@tax_aft_disc,total_amount=@total_amount,advance_amount=@advance_amount,status=@status,refunded_amt=@refunded_amt where bill_id=@bill_id";
                    docommand1.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                    docommand1.Parameters.Add(new SQLiteParameter("@in_no", in_no.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@invoice_no", inv_num.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@invoice_date", invoice_date));
                    docommand1.Parameters.Add(new SQLiteParameter("@invoice_time", invoice_time));
                    // Discount is fixed at 0, which is why basic_aft_disc receives the same
                    // tot_taxable value as total_basic_price.
                    docommand1.Parameters.Add(new SQLiteParameter("@balance_amount", "0"));


                    // textBox24 is stored as the amount paid now. textBox60 fills both
                    // total_paid_amount and total_amount.
                    docommand1.Parameters.Add(new SQLiteParameter("@paid_amt", frm.textBox24.Text.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.textBox60.Text.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@stlmnt_date", DateTime.Today.ToString("yyyy-MM-dd")));
                    docommand1.Parameters.Add(new SQLiteParameter("@stlmnt_status", "settled"));

                    docommand1.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.tot_taxable.Text.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0"));
                    docommand1.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.tot_taxable.Text.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.tot_tax.Text.ToString()));

                    docommand1.Parameters.Add(new SQLiteParameter("@total_amount", frm.textBox60.Text.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@advance_amount", frm.textBox80.Text.ToString()));
                    docommand1.Parameters.Add(new SQLiteParameter("@status", "closed"));
                    // When textBox25 is below zero, refunded_amt is textBox24 with its sign
                    // flipped, e.g. a textBox24 of -150 stores 150; otherwise 0 is stored.
                    // Non-numeric text in either box throws and is caught below. The return there
                    // exits the whole method, so no text message is sent either.
                    if (Convert.ToDouble(frm.textBox25.Text) < 0)
                    {
                        double d = 0;
                        d = -1 * Convert.ToDouble(frm.textBox24.Text);
                        docommand1.Parameters.Add(new SQLiteParameter("@refunded_amt", d));
                    }
                    else
                    {
                        docommand1.Parameters.Add(new SQLiteParameter("@refunded_amt", "0"));
                    }

                    docommand1.ExecuteNonQuery();
                }
                catch (Exception es)
                {
                    MessageBox.Show(es.ToString());
                    return;
                }
                SQLiteCommand docommand12 = db.CreateCommand();
                docommand12.CommandType = CommandType.Text;
                // The product lines are closed and their sd_status reset to 'pending' once the
                // bill update above has succeeded.
                docommand12.CommandText = "UPDATE  billed_product SET bill_status='closed',sd_status='pending' where bill_id =@bill_id";
                docommand12.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                docommand12.ExecuteNonQuery();

                // Publishes the bill id as an integer for other code that reads Class1.bill_id;
                // text that is not a whole number throws FormatException here, after the bill is
                // already closed.
                Class1.bill_id = Convert.ToInt32(frm.bill_id.Text);
                // The static invoice values on MainForm are reset to 0 and "0" after the invoice
                // is written.
                MainForm.in_no = 0;
                MainForm.invoice_no = "0";
                // Payment rows are added only when the amount paid now in textBox24 is not zero.
                if (Convert.ToDouble(frm.textBox24.Text) != 0)
                {
                    // Outside MULTI, one row is added with the mode as payment_types and textBox25
                    // as multi_payment.
                    if (mode_of_payment != "MULTI")
                    {
                        SQLiteCommand command_multi_new = db.CreateCommand();
                        command_multi_new.CommandType = CommandType.Text;
                        command_multi_new.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                        command_multi_new.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                        // An empty mode stores "0" for both payment_types and multi_payment.
                        if (mode_of_payment != "")
                        {
                            command_multi_new.Parameters.Add(new SQLiteParameter("@payment_types", mode_of_payment));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@multi_payment", frm.textBox25.Text));
                        }
                        else
                        {
                            command_multi_new.Parameters.Add(new SQLiteParameter("@payment_types", "0"));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@multi_payment", "0"));
                        }

                        command_multi_new.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                        command_multi_new.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                        command_multi_new.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                        command_multi_new.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                        // The paid_amount column receives pm_no, the sequence number from the
                        // query at the start, not a money amount; the next run reads it back as
                        // the maximum.
                        command_multi_new.Parameters.Add(new SQLiteParameter("@paid_amount", pm_no));
                        command_multi_new.ExecuteNonQuery();
                    }
                    else
                    {
                        // MULTI adds one row per component whose box text is not exactly "0", each
                        // typed in the SQL text and marked 'pending'. The comparison is on text,
                        // so "0.00" still gets a row. All rows from one run share the same pm_no.
                        if (frm.c_multi_card.Text != "0")
                        {
                            SQLiteCommand command_multi_new = db.CreateCommand();
                            command_multi_new.CommandType = CommandType.Text;
                            // The card row stores the c_multi_card text, while the earlier
                            // multi_card total on product_billdetail came from the multi_card box.
                            command_multi_new.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'CARD',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";
                            command_multi_new.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_card.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@paid_amount", pm_no));
                            command_multi_new.ExecuteNonQuery();
                        }
                        if (frm.c_multi_cash.Text != "0")
                        {
                            SQLiteCommand command_multi_new = db.CreateCommand();
                            command_multi_new.CommandType = CommandType.Text;
                            command_multi_new.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'CASH',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";
                            command_multi_new.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_cash.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@paid_amount", pm_no));
                            command_multi_new.ExecuteNonQuery();
                        }
                        if (frm.c_multi_paytm.Text != "0")
                        {
                            SQLiteCommand command_multi_new = db.CreateCommand();
                            command_multi_new.CommandType = CommandType.Text;
                            command_multi_new.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'PAYTM',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";
                            command_multi_new.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_paytm.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@paid_amount", pm_no));
                            command_multi_new.ExecuteNonQuery();
                        }
                        // PHONEPE is the one component of the four not added to the
                        // product_billdetail split totals above.
                        if (frm.c_multi_phonePe.Text != "0")
                        {
                            SQLiteCommand command_multi_new = db.CreateCommand();
                            command_multi_new.CommandType = CommandType.Text;
                            command_multi_new.CommandText = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,'PHONEPE',@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)";
                            command_multi_new.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@multi_payment", frm.c_multi_phonePe.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@branch", frm.branch_name.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@bill_id", frm.bill_id.Text));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                            command_multi_new.Parameters.Add(new SQLiteParameter("@paid_amount", pm_no));
                            command_multi_new.ExecuteNonQuery();
                        }
                    }
                }
            }

            // The message is sent only after the connection is released and only if the invoice
            // update did not return early. Any exception from it is swallowed, so a failed send
            // leaves no trace.
            try
            {
                using (WebClient wt = new WebClient())
                {
                    // The text names the customer, the order number from textBox91 and
                    // Class1.branch_title.
                    string Text5 = "Dear " + frm.c_cust_name.Text + ", your order no " + frm.textBox91.Text + ", has been delivered. We thank you for your order. Hope to see you soon. Regards, Team "+Class1.branch_title;

                    // Class1.advanceOrder_invoice_msg_link must already hold its own query string,
                    // because "&to=" and "&message=" are appended to it. The message is
                    // URL-encoded as ISO-8859-1, and the mobile number is appended without
                    // encoding.
                    string link = Class1.advanceOrder_invoice_msg_link+"&to=" + frm.c_cust_mbl.Text + "&message=" + HttpUtility.UrlEncode(Text5, Encoding.GetEncoding("ISO-8859-1"));
                    // The GET request is what sends the message; the response text is read but
                    // never used.
                    string Data = wt.DownloadString(link);
                }

            }
            catch
            {

            }
        }
    }
}
