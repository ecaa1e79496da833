/*
 * Confirms the chosen payment mode, and saves, texts and prints credit order bills on the main
 * form. The NC, MULTI and CHEQUE confirm buttons each check their own entry fields. They then
 * select the matching radio button in tableLayoutPanel1, store the mode in mode_of_payment and
 * Class1.presentPayment, and unlock the bill panels unless Class1.billflag is 1. button2_Click
 * stores the bill through CR_insert or CR_update, chosen by Class1.cr_editflag, then sends a text
 * message, shows a preview and a print dialog, clears the form and makes the next bill number. The
 * advance and split-payment handlers keep the paid-total and balance boxes in step. Most handlers
 * act only after Ping_server leaves Class1.IsConnected at 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Drawing;
using System.Data.SQLite;
using System.Configuration;
using System.Web;
using Newtonsoft.Json.Linq;
using Advance_Credit_Order.functions;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;

namespace Advance_Credit_Order
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Confirms NC as the payment mode. Both textBox12 and textBox14 must be non-empty. When
        /// one of them is empty, a message names the first empty field, focus moves there, and no
        /// control state changes. Any exception is swallowed by the empty catch, so a failure shows
        /// nothing to the user.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                if ((string.IsNullOrEmpty(this.textBox12.Text)) || (string.IsNullOrEmpty(this.textBox14.Text)))
                {
                    if (textBox12.Text == "")
                    {
                        MessageBox.Show("Please enter NC Customer Name");
                        textBox12.Focus();
                    }
                    else if ((textBox14.Text == "") || (textBox14.Text == "0"))
                    {
                        MessageBox.Show("Please enter Nc Customer Mobile Number");
                        textBox14.Focus();
                    }

                }
                else
                {
                    // Every radio button in tableLayoutPanel1 is re-enabled, but only the one
                    // whose text is exactly "NC" is checked and turned dark green. Its text goes
                    // into both mode_of_payment and Class1.presentPayment, so saving code sees the
                    // same mode through either. The other buttons keep whatever BackColor they
                    // already had.
                    foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        if (bt.Text == "NC")
                        {
                            bt.Checked = true;
                            bt.BackColor = Color.DarkGreen;
                            mode_of_payment = bt.Text;
                            Class1.presentPayment = bt.Text;
                            tabControl2.SendToBack();
                        }
                        bt.Enabled = true;
                    }
                    // The bill panels and the grid are enabled first. For a bill held with
                    // Class1.billflag equal to 1, the else branch then turns them, panel11 and
                    // Advance off again. Moving the enabling lines after the check would leave
                    // such a bill editable.
                    panel1.Enabled = true;
                    panel2.Enabled = true;
                    dataGridView1.Enabled = true;
                    if(Class1.billflag!=1)
                    {
                        panel11.Enabled = true;
                    }
                    else
                    {
                        panel1.Enabled = false;
                        panel2.Enabled = false; 
                        panel11.Enabled = false;
                        Advance.Enabled = false;
                        dataGridView1.Enabled = false;
                    }
                    // tabPage4, tabPage5 and tabPage6 are enabled here; this handler does not
                    // touch tabPage3.
                    panel9.Enabled = true;
                    tabPage4.Enabled = true;
                    tabPage5.Enabled = true;
                    tabPage6.Enabled = true;
                }
             }
            catch
            {
            }
        }
      
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToDouble(textBox22.Text) == 0)
                {
                    foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        if (bt.Text == "MULTI")
                        {
                            bt.Checked = true;
                            bt.BackColor = Color.DarkGreen;
                            mode_of_payment = bt.Text;
                            Class1.presentPayment = bt.Text;
                            tabControl2.SendToBack();
                        }
                        bt.Enabled = true;
                    }
                    panel1.Enabled = true;
                    panel2.Enabled = true;
                    dataGridView1.Enabled = true;
                    // Same lock rule as the NC button: with Class1.billflag at 1, the panels just
                    // enabled above are disabled again, together with Advance and the grid.
                    if (Class1.billflag != 1)
                    {
                        panel11.Enabled = true;
                    }
                    else
                    {
                        panel1.Enabled = false;
                        panel2.Enabled = false; panel11.Enabled = false;
                        Advance.Enabled = false;
                        dataGridView1.Enabled = false;
                    }
                    panel9.Enabled = true;
                    // Marks in Class1 that a split payment was confirmed; none of the handlers
                    // here sets it back.
                    Class1.multiPayment_changed = 1;
                    // tabPage3, tabPage5 and tabPage6 are enabled; tabPage4 is left as it is.
                    tabPage3.Enabled = true;
                    tabPage5.Enabled = true;
                    tabPage6.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Entered Amount Should be equal to Paid Amount");
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Confirms CHEQUE as the payment mode once a cheque number (textBox29) and a bank name
        /// (textBox27) are entered. With either one empty, a message points at the first missing
        /// field in that order and nothing else changes.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {

            try
            {
                if ((string.IsNullOrEmpty(this.textBox29.Text)) || (string.IsNullOrEmpty(this.textBox27.Text)))
                {
                    if (textBox29.Text == "" || textBox29.Text == "0")
                    {
                        MessageBox.Show("Please enter Cheque Number");
                        textBox29.Focus();
                    }
                    else if (textBox27.Text == "")
                    {
                        MessageBox.Show("Please enter Bank Name");
                        textBox27.Focus();
                    }

                }
                else
                {
                    // As in the other confirm buttons, every radio button is re-enabled. Only
                    // "CHEQUE" is checked, coloured and recorded in mode_of_payment and
                    // Class1.presentPayment.
                    foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        if (bt.Text == "CHEQUE")
                        {
                            bt.Checked = true;
                            bt.BackColor = Color.DarkGreen;
                            mode_of_payment = bt.Text;
                            Class1.presentPayment = bt.Text;
                            tabControl2.SendToBack();
                        }
                        bt.Enabled = true;
                    }
                    panel1.Enabled = true;
                    panel2.Enabled = true;
                    dataGridView1.Enabled = true;
                    if (Class1.billflag != 1)
                    {
                        panel11.Enabled = true;
                    }
                    else
                    {
                        panel1.Enabled = false;
                        panel2.Enabled = false; 
                        panel11.Enabled = false;
                        Advance.Enabled = false;
                        dataGridView1.Enabled = false;
                    }
                    panel9.Enabled = true;
                    // tabPage3, tabPage4 and tabPage5 are enabled; tabPage6 is left as it is.
                    tabPage3.Enabled = true;
                    tabPage4.Enabled = true;
                    tabPage5.Enabled = true;
                }

            }
            catch
            {
            }
        }
        private void bunifuTextBox10_TextChange(object sender, EventArgs e)
        {

        }

        private void button19_Click(object sender, EventArgs e)
        {
        }

       
        
        /// <summary>
        /// Saves the credit order shown on the form, and only when Ping_server leaves
        /// Class1.IsConnected at 1; otherwise the click does nothing. Class1.cr_editflag picks the
        /// path. Any value other than 1 inserts a new bill through CR_insert and texts the
        /// customer. A value of 1 updates the bill through CR_update and texts
        /// Class1.advanceOrder_edit_intimation_num. Both paths then preview and print
        /// printDocument1, clear the form with clearTab1 and call CRBillNoGen.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Ping_server();
            if (Class1.IsConnected == 1)
            {
                // With no discount type ticked, textBox2 is set to "0" before the bill is saved.
                if (!cr_custom.Checked && !cr_flat.Checked && !cr_cat.Checked)
                {
                    textBox2.Text = "0";
                }
                string time = System.DateTime.Now.ToString("hh:mm tt");
                string today_date = System.DateTime.Now.ToString("yyyy-MM-dd");
                // An empty textBox74 is given "0" so that it holds a number rather than nothing
                // when the bill is saved.
                if (string.IsNullOrEmpty(textBox74.Text))
                {
                    textBox74.Text = "0";
                }
                button2.Enabled = false;
                // Disabled before the save starts, so further clicks cannot reach this handler
                // while the bill is being stored, texted and printed. It is turned back on here
                // only when the order details or the discount fail the checks.
                using (SQLiteConnection sql_conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                sql_conn.Open();        
                    if (Class1.cr_editflag != 1)
                    {
                           
                        // A new bill is saved only when dataGridView2 has at least one row, the
                        // order taker, customer name and mobile are non-empty, and the grand total
                        // is not the text "0". A total shown as "0.00" is not the text "0" and
                        // passes this check.
                        if (dataGridView2.Rows.Count != 0 && cr_OrdTakenBy.Text != "" && cr_custName.Text != "" && cr_custMbl.Text != "" && cr_grandTot.Text != "0")
                        {
                            // There are three outcomes. A ticked discount type with textBox2
                            // filled saves the bill with Class1.flagdiscount set to 1. No ticked
                            // type saves the bill without touching flagdiscount. A ticked type
                            // with textBox2 empty re-enables button2 and asks for the value.
                            if ((cr_custom.Checked||cr_cat.Checked||cr_flat.Checked) && textBox2.Text != "")
                            {
                                Class1.flagdiscount = 1;
                                    // The bill is stored by Cr_insert first, so the text message
                                    // and the printout follow only after that call returns.
                                    functions.CR_insert o = new functions.CR_insert();
                                    o.Cr_insert();
                                   try
                                   {
                                       // The customer is texted the order number from textBox3 and
                                       // the delivery date and time. The message is URL-encoded as
                                       // ISO-8859-1 and appended, with the mobile number, to
                                       // Class1.advanceOrder_place_msg_link, and the request is a
                                       // plain GET through DownloadString. The reply is checked
                                       // for "OK", but the check has no effect on what follows.
                                       // Any exception is swallowed, so printing goes ahead even
                                       // when the message cannot be sent.
                                       using (WebClient client = new WebClient())
                                       {
                                           string message = "Dear " + cr_custName.Text + ", your order no " + textBox3.Text + " and the delivery is on " + cr_deliveryDate.Text + " " + cr_deliveryTime.Text + ". We thank you for your order. Regards, Team " + Class1.branch_title;
                                           string sendSmsUri = Class1.advanceOrder_place_msg_link + "&to=" + cr_custMbl.Text + "&message=" + System.Web.HttpUtility.UrlEncode(message, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                                           string d = client.DownloadString(sendSmsUri);
                                           if (d.Contains("OK"))
                                           {

                                           }
                                           else
                                           {
                                           }
                                       }
                                   }
                                   catch
                                   {
                                   }
                                   // The preview is shown first, maximised at the form's size, and
                                   // the print dialog follows once it closes. The paper size is
                                   // 840 by 1240 hundredths of an inch, that is 8.4 by 12.4
                                   // inches. The page is printed only when the print dialog
                                   // returns OK. Cancelling still goes on to clear the form,
                                   // because the bill is already stored.
                                   PrintDialog pd = new PrintDialog();
                                System.Windows.Forms.PrintPreviewDialog dialog = new System.Windows.Forms.PrintPreviewDialog();
                                printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("MyPaper", 840, 1240);

                                dialog.WindowState = FormWindowState.Maximized;
                                dialog.ClientSize = this.Size;
                                no_print_button(dialog);
                                dialog.Document = printDocument1;
                                dialog.ShowDialog();
                                pd.Document = printDocument1;
                                if (pd.ShowDialog() == DialogResult.OK)
                                {
                                    printDocument1.Print();
                                }

                                    // The bill view is cleared first, and only then is the next
                                    // bill number generated. CRBillNoGen therefore runs against an
                                    // emptied form.
                                    clearTab1();
                                    CRBillNoGen();
                             }
                            else if (!cr_custom.Checked && !cr_cat.Checked && !cr_flat.Checked )
                            {

                                    // No discount type is ticked: the same insert, message and
                                    // print sequence runs, but Class1.flagdiscount keeps whatever
                                    // value it already had.
                                    functions.CR_insert o = new functions.CR_insert();
                                    o.Cr_insert();
                                   try
                                   {
                                       using (WebClient client = new WebClient())
                                       {
                                           string message = "Dear " + cr_custName.Text + ", your order no " + textBox3.Text + " and the delivery is on " + cr_deliveryDate.Text + " " + cr_deliveryTime.Text + ". We thank you for your order. Regards, Team " + Class1.branch_title;
                                           string sendSmsUri = Class1.advanceOrder_place_msg_link + "&to=" + cr_custMbl.Text + "&message=" + System.Web.HttpUtility.UrlEncode(message, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                                           string d = client.DownloadString(sendSmsUri);
                                           if (d.Contains("OK"))
                                           {

                                           }
                                           else
                                           {
                                           }
                                       }
                                   }
                                   catch
                                   {
                                   }
                                   PrintDialog pd = new PrintDialog();
                                System.Windows.Forms.PrintPreviewDialog dialog = new System.Windows.Forms.PrintPreviewDialog();
                                printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("MyPaper", 840, 1240);
                                dialog.WindowState = FormWindowState.Maximized;
                                dialog.ClientSize = this.Size;
                                no_print_button(dialog);
                                dialog.Document = printDocument1;
                                dialog.ShowDialog();
                                pd.Document = printDocument1;
                                if (pd.ShowDialog() == DialogResult.OK)
                                {
                                    printDocument1.Print();
                                }

                                    clearTab1();
                                    CRBillNoGen();
                                
                            }
                           
                            else
                            {
                                // A discount type is ticked but textBox2 is empty. Nothing has
                                // been saved yet, so button2 is re-enabled to allow another
                                // attempt.
                                button2.Enabled = true;
                                MessageBox.Show("Enter The Discount Given By:");
                                textBox2.Focus();
                            }
                        }
                        
                        else
                         {
                            // The order details failed the check. button2 is re-enabled, and the
                            // first empty field among name, mobile, GST number and order taker
                            // gets a message and focus. When the check failed only because
                            // dataGridView2 is empty or the grand total reads "0", none of these
                            // fields is empty and no message is shown.
                            button2.Enabled = true;
                            if (cr_custName.Text == "")
                            {
                                MessageBox.Show("Select Customer Name");
                                cr_custName.Focus();
                            }
                            else if (cr_custMbl.Text == "")
                            {
                                MessageBox.Show("Select Customer Mobile number");
                                cr_custMbl.Focus();
                            }
                            
                            else if (cr_custGST.Text == "")
                            {
                                MessageBox.Show("Enter The Customer GST Number");
                                cr_custGST.Focus();
                            }
                            else if (cr_OrdTakenBy.Text == "")
                            {
                                MessageBox.Show("Enter The Order Reciver Name");
                                cr_OrdTakenBy.Focus();
                            }
                        }
                    }
                    else
                    {
                        // Edit path. Exceptions here are caught, and the full exception text is
                        // shown in a message box.
                        try
                        {
                            // The same order check and discount rule apply as for a new bill, but
                            // neither saving branch here sets Class1.flagdiscount.
                            if (dataGridView2.Rows.Count != 0 && cr_OrdTakenBy.Text != "" && cr_custName.Text != "" && cr_custMbl.Text != "" && cr_grandTot.Text != "0")
                            {
                                if ((cr_custom.Checked || cr_cat.Checked || cr_flat.Checked) && textBox2.Text != "")
                                {
                                    // The stored bill is updated through Cr_update. The message
                                    // goes to Class1.advanceOrder_edit_intimation_num rather than
                                    // to the customer, naming the order in textBox3 and the person
                                    // in cr_OrdTakenBy who changed it. A failed send is ignored,
                                    // as on the insert path.
                                    functions.CR_update o = new functions.CR_update();
                                    o.Cr_update();
                                   try
                                   {
                                       using (WebClient client = new WebClient())
                                       {
                                           string today = System.DateTime.Today.ToString("dd-MM-yyyy");
                                           string message = "The order no " + textBox3.Text + ", has been modified by " + cr_OrdTakenBy.Text.ToString() + ".";
                                           string sendSmsUri = Class1.advanceOrder_edit_intimation_link + "&to=" + Class1.advanceOrder_edit_intimation_num + "&message=" + System.Web.HttpUtility.UrlEncode(message, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                                           string d = client.DownloadString(sendSmsUri);
                                           if (d.Contains("OK"))
                                           {

                                           }
                                           else
                                           {
                                           }
                                       }
                                   }
                                   catch
                                   {
                                   }

                                   // Preview, print, clearing and the next bill number follow in
                                   // the same order as for a new bill.
                                   PrintDialog pd = new PrintDialog();
                                System.Windows.Forms.PrintPreviewDialog dialog = new System.Windows.Forms.PrintPreviewDialog();
                                printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("MyPaper", 840, 1240);
                                dialog.WindowState = FormWindowState.Maximized;
                                dialog.ClientSize = this.Size;
                                no_print_button(dialog);
                                dialog.Document = printDocument1;
                                dialog.ShowDialog();
                                pd.Document = printDocument1;
                                if (pd.ShowDialog() == DialogResult.OK)
                                {
                                    printDocument1.Print();
                                }

                                clearTab1();
                                    CRBillNoGen();
                                    sql_conn.Close();
                                }
                                else if (!cr_custom.Checked && !cr_cat.Checked && !cr_flat.Checked )
                                {
                                    // No discount type is ticked on an edited bill: the update,
                                    // message and print sequence repeats, without the check on
                                    // textBox2.
                                    functions.CR_update o = new functions.CR_update();
                                    o.Cr_update();
                                   try
                                   {
                                       using (WebClient client = new WebClient())
                                       {
                                           string today = System.DateTime.Today.ToString("dd-MM-yyyy");
                                           string message = "The order no " + textBox3.Text + ", has been modified by " + cr_OrdTakenBy.Text.ToString() + ".";
                                           string sendSmsUri = Class1.advanceOrder_edit_intimation_link + "&to=" + Class1.advanceOrder_edit_intimation_num + "&message=" + System.Web.HttpUtility.UrlEncode(message, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                                           string d = client.DownloadString(sendSmsUri);
                                           if (d.Contains("OK"))
                                           {

                                           }
                                           else
                                           {
                                           }
                                       }
                                   }
                                   catch
                                   {
                                   }


                                   PrintDialog pd = new PrintDialog();
                                System.Windows.Forms.PrintPreviewDialog dialog = new System.Windows.Forms.PrintPreviewDialog();
                                printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("MyPaper", 840, 1240);
                                dialog.WindowState = FormWindowState.Maximized;
                                dialog.ClientSize = this.Size;
                                no_print_button(dialog);
                                dialog.Document = printDocument1;
                                dialog.ShowDialog();
                                pd.Document = printDocument1;
                                if (pd.ShowDialog() == DialogResult.OK)
                                {
                                    printDocument1.Print();
                                }

                                    clearTab1();
                                    CRBillNoGen();
                                    sql_conn.Close();
                                }
                                
                                else
                                {
                                    button2.Enabled = true;
                                    MessageBox.Show("Enter The Discount Given By:");
                                    textBox2.Focus();
                                }
                            }
                            else
                            {
                                // The edit check failed. As for a new bill, button2 is re-enabled
                                // and the first empty field is reported, this time asking for the
                                // editor's name.
                                button2.Enabled = true;
                                if (cr_custName.Text == "")
                                {
                                    MessageBox.Show("Select Customer Name");
                                    cr_custName.Focus();
                                }
                                else if (cr_custMbl.Text == "")
                                {
                                    MessageBox.Show("Select Customer Mobile number");
                                    cr_custMbl.Focus();
                                }

                                else if (cr_custGST.Text == "")
                                {
                                    MessageBox.Show("Enter The Customer GST Number");
                                    cr_custGST.Focus();
                                }
                                else if (cr_OrdTakenBy.Text == "")
                                {
                                    MessageBox.Show("Enter The Order Editor Name");
                                    cr_OrdTakenBy.Focus();
                                }
                            }
                            // panel7 is enabled after the edit path, whether the bill was saved or
                            // a check failed; the insert path does not touch it.
                            panel7.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                        }
                    }               
                // Both clean-up calls run at the end of every connected click, once either path
                // has completed.
                FlushMemory();
                collect_garbage();
            }
        }

        }
        /// <summary>
        /// Applies the amount in textBox74 against textBox75. CRfinalcalculation runs first. If
        /// textBox74 is no larger than textBox75, the difference replaces textBox75: 200 against
        /// 1200 leaves 1000. A larger amount reruns the calculation and resets textBox74 to "0.0".
        /// Non-numeric text ends in the empty catch.
        /// </summary>
        private void bunifuTextBox13_TextChange(object sender, EventArgs e)
        {
        try
            {
                if (string.IsNullOrEmpty(textBox74.Text))
                {
                    // For an empty box, CRfinalcalculation runs twice: once right after "0.00" is
                    // written and again below.
                    textBox74.Text = "0.00";
                    CRfinalcalculation();
                }
                CRfinalcalculation();
                if ((Convert.ToDouble(textBox74.Text) <= Convert.ToDouble(textBox75.Text)))
                {
                    double da = Convert.ToDouble(textBox75.Text) - Convert.ToDouble(textBox74.Text);
                    textBox75.Text = da.ToString();
                }
                else
                {
                    CRfinalcalculation();
                    textBox74.Text = "0.0";
                }
            }
            catch { }
        }
        private void bunifuImageButton1_Click_1(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reacts to the custom discount choice in cr_ComboCustom. The value "0" zeroes every total
        /// box, reruns CRfinalcalculation, unticks cr_custom and sets Class1.flagdiscount to 0. Any
        /// other value zeroes textBox75 and the grand total, ticks cr_custom, applies CRDiscount
        /// and sets flagdiscount to 1. Nothing happens when the server check fails.
        /// </summary>
        private void comboBox13_SelectedIndexChanged(object sender, EventArgs e)
        {
            Ping_server();
            if (Class1.IsConnected == 1)
            {
                if (cr_ComboCustom.Text == "0")
                {
                    Total_basic.Text = "0";
                    cr_TotalBasic.Text = "0";
                    cr_totalDisc.Text = "0";
                    cr_totalTaxable.Text = "0";
                    cr_totalTax.Text = "0";
                    cr_grandTot.Text = "0";
                    textBox74.Text = "0";
                    CRfinalcalculation();
                    cr_custom.Checked = false;
                    Class1.flagdiscount = 0;
                }
                else
                {
                    textBox75.Text = "0";
                    cr_grandTot.Text = "0";
                    cr_custom.Checked = true;
                    CRDiscount();
                    Class1.flagdiscount = 1;
                }
            }
        }
        private void button20_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Fills the mobile number, GST number and address (textBox10) from credit_customer when a
        /// customer name is chosen, but only for a new bill; with Class1.cr_editflag at 1 the
        /// loaded fields are left alone. The name is passed as a parameter. If several rows share
        /// the name, the first is used. If none matches, Rows[0] throws, the empty catch ends the
        /// handler and the fields keep their old text.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    if (Class1.cr_editflag != 1)
                    {
                        using (SQLiteConnection sql_conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                        {
                            sql_conn.Open();
                            string str = "select phone_number,gst_no,cust_address from credit_customer where cust_name=@cust_name";

                            using (SQLiteCommand cmd = new SQLiteCommand(str, sql_conn))
                            {
                                cmd.Parameters.AddWithValue("@cust_name", cr_custName.Text);
                                cmd.ExecuteNonQuery();
                                var table = new DataTable();
                                var adapter = new SQLiteDataAdapter(cmd);
                                adapter.Fill(table);

                                // Columns are read by position, in the order of the select list
                                // above.
                                cr_custMbl.Text = table.Rows[0][0].ToString();
                                cr_custGST.Text = table.Rows[0][1].ToString();
                                textBox10.Text = table.Rows[0][2].ToString();
                            }
                            sql_conn.Close();
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Reverse lookup keyed on the trimmed mobile number; it fills the name, GST number and
        /// address. Unlike the name lookup, it also runs while a bill is being edited. No match
        /// ends in the empty catch with the fields unchanged.
        /// </summary>
        private void comboBox11_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    using (SQLiteConnection sql_conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        sql_conn.Open();
                        string str = "select cust_name,gst_no,cust_address from credit_customer where phone_number=@phone_number";

                        using (SQLiteCommand cmd = new SQLiteCommand(str, sql_conn))
                        {
                            cmd.Parameters.AddWithValue("@phone_number", cr_custMbl.Text.Trim());
                            cmd.ExecuteNonQuery();
                            var table = new DataTable();
                            var adapter = new SQLiteDataAdapter(cmd);
                            adapter.Fill(table);

                            cr_custName.Text = table.Rows[0][0].ToString();
                            cr_custGST.Text = table.Rows[0][1].ToString();
                            textBox10.Text = table.Rows[0][2].ToString();
                        }
                        sql_conn.Close();
                    }
                }
            }
            catch
            {

            }
        }
        private void textBox19_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the bill tab clears it, hides button29 and resets Class1.editflag and
        /// Class1.billflag to 0, so neither flag carries over to the next visit. Nothing is reset
        /// when the server check fails.
        /// </summary>
        private void tabPage1_Leave(object sender, EventArgs e)
        {
            Ping_server();
            if (Class1.IsConnected == 1)
            {
                clearTab1();
                button29.Visible = false;
                Class1.editflag = 0;
                Class1.billflag = 0;
            }
        }

        /// <summary>
        /// Leaving tabPage2 only clears the form; the Class1 flags are left as they are.
        /// </summary>
        private void tabPage2_Leave(object sender, EventArgs e)
        {
            Ping_server();
            if (Class1.IsConnected == 1)
            {
                clearTab1();
            }
        }

        private void bunifuImageButton7_Click(object sender, EventArgs e)
        {

        }

        private void bunifuImageButton6_Click(object sender, EventArgs e)
        {

        }

        private void bunifuTextBox12_TextChange(object sender, EventArgs e)
        {

        }

        private void textBox65_TextChange(object sender, EventArgs e)
        {

        }

      
        /// <summary>
        /// Recomputes the split-payment balance when multi_card changes. The pattern matches any
        /// character other than a space or a digit. When one is present, only the last character is
        /// removed, which undoes a single bad keystroke at the end; a decimal point is removed as
        /// well.
        /// </summary>
        private void textBox23_TextChanged(object sender, EventArgs e)
        {
            try
            {
             if (System.Text.RegularExpressions.Regex.IsMatch(multi_card.Text, "[^ 0-9]"))
            {
                multi_card.Text = multi_card.Text.Remove(multi_card.Text.Length - 1);
            }
            double multi_bal = 0;
            multi_bal= Convert.ToDouble(textBox21.Text) - Convert.ToDouble(multi_card.Text) - Convert.ToDouble(multi_cash.Text) - Convert.ToDouble(multi_paytm.Text) - Convert.ToDouble(multi_Phonepe.Text);
            // The balance is accepted only when 0 or more and no more than the total. Otherwise the card
            // part is reset to "0", which fires this handler again with card taken out.
            if (multi_bal >= 0 && multi_bal <= Convert.ToDouble(textBox21.Text))
            {
                    textBox22.Text = multi_bal.ToString();
                
            }
            else{
                multi_card.Text = "0";
            }
            }
            catch
            { }
        }
        private void bunifuTextBox8_TextChange(object sender, EventArgs e)
        {

        }

        private void textBox63_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles a change in the Advance amount. textBox77 is set to "0" first and then rebuilt
        /// by whichever branch runs. A non-empty advance other than "0" enables the payment buttons
        /// and is validated through check_negetive.
        /// </summary>
        private void textBox64_TextChanged(object sender, EventArgs e)
        {
            textBox77.Text = "0";            
            try
            {
                if (Advance.Text != "0" && Advance.Text!="")
                {
                    // A trailing non-digit is removed before check_negetive parses the text.
                    if (System.Text.RegularExpressions.Regex.IsMatch(Advance.Text, "[^ 0-9]"))
                    {
                        Advance.Text = Advance.Text.Remove(Advance.Text.Length - 1);
                    }
                    tableLayoutPanel1.Enabled = true;
                    check_negetive();
                    // For a new advance, every payment choice is cleared, NC is disabled and the
                    // others are enabled in AliceBlue, so the mode must be picked again and cannot
                    // be NC.
                    foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        bt.Checked = false;
                        if (bt.Text == "NC")
                        {
                            bt.Enabled = false;
                        }
                        else
                        {
                            bt.Enabled = true;
                            bt.BackColor = Color.AliceBlue;
                        }
                    }
                }
                else
                {
                    // With no advance, the paid total is just the earlier amount in textBox76, and
                    // the balance is textBox4 minus it: 5000 and 1000 give 4000. The payment
                    // buttons are then locked.
                    textBox77.Text = textBox76.Text;
                    textBox65.Text = (Convert.ToDouble(textBox4.Text) - Convert.ToDouble(textBox77.Text)).ToString();
                    tableLayoutPanel1.Enabled = false;
                    // When editing, the mode stored in Class1.ExPayment is reselected in light
                    // green and put back into Class1.presentPayment. For a new bill, all choices
                    // and both mode values are cleared.
                    if (Class1.editflag == 1)
                    {
                        foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                        {
                            if (bt.Text == Class1.ExPayment)
                            {
                                bt.Checked = true;
                                bt.BackColor = Color.LightGreen;
                                Class1.presentPayment = bt.Text;
                            }

                        }
                    }
                    else
                    {
                        foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                        {
                            bt.Checked = false;
                            bt.BackColor = Color.AliceBlue;
                            Class1.presentPayment = "";
                            mode_of_payment = "";
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Prepares the split-payment boxes. When editing with a non-zero advance, all four parts
        /// are zeroed and textBox21 and textBox22 both take lp_advance, so the whole advance starts
        /// unassigned. Otherwise, if Class1.ExPayment is MULTI, the MULTI button is checked and the
        /// four stored parts are copied back from Class1.multi_card_val, multi_cash_val,
        /// multi_paytm_val and multi_phonepe_val.
        /// </summary>
        public void multi_load(object sender, EventArgs e)
        {
           
            if (Class1.editflag == 1 && Advance.Text != "0")
            {
                textBox22.Text = "0";
                textBox21.Text = lp_advance.Text;
                multi_cash.Text = "0";
                multi_card.Text = "0";
                multi_paytm.Text = "0";
                multi_Phonepe.Text = "0";
                textBox22.Text = lp_advance.Text;
            }
            else
            {
                if (Class1.ExPayment == "MULTI")
                {                    
                    foreach (RadioButton bt in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        if (bt.Text == "MULTI")
                        {
                            bt.Checked = true;
                            bt.BackColor = Color.LightGreen;
                        }
                    }
                    if (Class1.multi_card_val.ToString() != "0" ||Class1.multi_card_val.ToString()!="")
                    {
                        multi_card.Text = Class1.multi_card_val.ToString();
                        
                    }
                    if (Class1.multi_cash_val.ToString() != "0" || Class1.multi_cash_val.ToString() != "")
                    {
                        multi_cash.Text = Class1.multi_cash_val.ToString();
                        
                    }
                    if (Class1.multi_paytm_val.ToString() != "0" || Class1.multi_paytm_val.ToString() != "")
                    {
                        multi_paytm.Text = Class1.multi_paytm_val.ToString();
                        
                    }
                    if (Class1.multi_phonepe_val.ToString() != "0" || Class1.multi_phonepe_val.ToString() != "")
                    {
                        multi_Phonepe.Text = Class1.multi_phonepe_val.ToString();
                        
                    }

                }
            }
        }
        /// <summary>
        /// Does the same for the combo tab. Class1.combo_edit and CAdvance decide the reset, and
        /// c_last_paid_advance fills c_advance and c_balance. When c_prev_mop is MULTI, MULTI is
        /// checked in tableLayoutPanel14 and the parts are restored from the Class1.c_multi_*_val
        /// fields into the c_multi boxes.
        /// </summary>
        public void combo_multi_load(object sender, EventArgs e)
        {

            if (Class1.combo_edit == 1 && CAdvance.Text != "0")
            {
                c_balance.Text = "0";
                c_advance.Text = c_last_paid_advance.Text;
                c_multi_cash.Text = "0";
                c_multi_card.Text = "0";
                c_multi_paytm.Text = "0";
                c_multi_phonePe.Text = "0";
                c_balance.Text = c_last_paid_advance.Text;
            }
            else
            {
                if (c_prev_mop == "MULTI")
                {
                    foreach (RadioButton bt in this.tableLayoutPanel14.Controls.OfType<RadioButton>())
                    {
                        if (bt.Text == "MULTI")
                        {
                            bt.Checked = true;
                            bt.BackColor = Color.LightGreen;
                        }
                    }
                    if (Class1.c_multi_card_val.ToString() != "0" || Class1.c_multi_card_val.ToString() != "")
                    {
                        c_multi_card.Text = Class1.c_multi_card_val.ToString();

                    }
                    if (Class1.c_multi_cash_val.ToString() != "0" || Class1.c_multi_cash_val.ToString() != "")
                    {
                        c_multi_cash.Text = Class1.c_multi_cash_val.ToString();

                    }
                    if (Class1.c_multi_paytm_val.ToString() != "0" || Class1.c_multi_paytm_val.ToString() != "")
                    {
                        c_multi_paytm.Text = Class1.c_multi_paytm_val.ToString();

                    }
                    if (Class1.c_multi_phonepe_val.ToString() != "0" || Class1.c_multi_phonepe_val.ToString() != "")
                    {
                        c_multi_phonePe.Text = Class1.c_multi_phonepe_val.ToString();

                    }

                }
            }
        }
        /// <summary>
        /// Validates the Advance amount against the bill total in textBox4 less the earlier paid
        /// amount in textBox76. The Advance text handler calls it after removing a trailing
        /// non-digit. All three boxes must parse as numbers; otherwise the exception reaches that
        /// handler's empty catch.
        /// </summary>
        public void check_negetive()
        {

            if ((Convert.ToDouble(textBox4.Text) - Convert.ToDouble(textBox76.Text) - Convert.ToDouble(Advance.Text) >= 0))
            {
                // Checked against the balance this advance leaves. For example, textBox4 =
                // 5000, textBox76 = 1000 and Advance = 1500 give a paid total of 2500 and a
                // balance of 2500. An advance that would make the balance negative is reset to
                // "0" instead.
                textBox77.Text = (Convert.ToDouble(textBox76.Text) + Convert.ToDouble(Advance.Text)).ToString();
                double baltotal = Convert.ToDouble(textBox4.Text) - Convert.ToDouble(textBox77.Text);
                textBox65.Text = baltotal.ToString();
                // Class1.bill_amt receives only this advance, not the paid total in textBox77.
                Class1.bill_amt =Convert.ToDouble(Advance.Text);

            }
            else
            {
                Advance.Text = "0";
            }
        }
        /// <summary>
        /// textBox24 is read as it already stands; this method does not compute it, so it must be
        /// up to date before the call.
        /// </summary>
        public void combo_check_negetive()
        {

            // Only the reset of CAdvance when the balance it leaves (textBox24) is negative is
            // acted on. A zero or positive balance changes nothing.
            if ((Convert.ToDouble(textBox24.Text) >= 0))
            {

            }
            else
            {
                CAdvance.Text = "0";
            }
        }
        private void textBox60_TextChanged(object sender, EventArgs e)
        {

        }

        private void bunifuTextBox3_TextChange(object sender, EventArgs e)
        {

        }

        private void bunifuTextBox2_TextChange(object sender, EventArgs e)
        {

        }
        
        
        private void textBox57_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox58_TextChanged(object sender, EventArgs e)
        {

        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

      
        /// <summary>
        /// Closes the current bill or the window. Class1.viewflag, editflag and billflag are tested
        /// in that order, and only the first one set to 1 is handled; each of those branches
        /// returns to tabPage11, clears the form and sets Class1.bill_id to 0. With none set, or
        /// when the server check fails, the parent form is closed. Any exception is swallowed, and
        /// the memory clean-up runs afterwards in every case.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {

            try
            {
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    if (Class1.viewflag == 1)
                    {
                        tabControl1.SelectTab("tabPage11");
                        tabPage11.Focus();
                        Class1.viewflag = 0;
                        clearTab1();
                        Class1.bill_id = 0;
                    }
                    else if (Class1.editflag == 1)
                    {
                        using (SQLiteConnection sql_conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                        {
                            sql_conn.Open();
                            // Setting edit_status to '0' on every billed_product row with the bill
                            // id shown in label78 releases the edit mark before leaving. The edit
                            // flag is then reset and button29 disabled.
                            string str_status = "UPDATE  billed_product SET edit_status='0' where bill_id =@bill_id";
                            using (SQLiteCommand cmd_status = new SQLiteCommand(str_status, sql_conn))
                            {
                                cmd_status.Parameters.AddWithValue("@bill_id", label78.Text);
                                cmd_status.ExecuteNonQuery();
                                sql_conn.Close();
                                tabControl1.SelectTab("tabPage11");
                                tabPage11.Focus();
                                Class1.editflag = 0;
                                Class1.bill_id = 0;
                                clearTab1();
                                button29.Enabled = false;
                            }
                            sql_conn.Close();
                        }
                    }
                    else if (Class1.billflag == 1)
                    {
                        tabControl1.SelectTab("tabPage11");
                        tabPage11.Focus();
                        Class1.billflag = 0;
                        Class1.bill_id = 0;
                        clearTab1();
                        // A bill held with billflag 1 had its panels, grid and Advance locked by
                        // the confirm buttons; they are unlocked again here.
                        dataGridView1.Enabled = true;
                        panel1.Enabled = true;
                        panel2.Enabled = true;
                        panel11.Enabled = true;
                        Advance.Enabled = true;
                    }
                    else
                    {
                        this.ParentForm.Close();
                    }
                }
                else
                {
                    this.ParentForm.Close();
                }
            }
            catch { }
            FlushMemory();
            collect_garbage();
        }
        }

}
