/*
 * Handles the main form's payment-detail tabs, the entry of credit product lines and the list of
 * open orders. Three handlers (button5, button7, button9) leave the MULTI, NEFT and cheque tabs.
 * Each one either refills its fields from values saved in Class1 when Class1.ExPayment already
 * names that mode, or clears the payment radio buttons. Each then sends tabControl2 behind the
 * form and unlocks the order panels unless Class1.billflag is 1. Picking a product loads its rate,
 * tax and discount from the local SQLite product table, quantity edits recompute the line total,
 * and bunifuImageButton4 appends the line to dataGridView2 and calls CRfinalcalculation. The
 * cr_custom checkbox switches between a typed custom discount and the category or flat options,
 * and order_list_refresh fills dataGridView3 with bills not yet settled or closed.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.CSharp;
using Newtonsoft.Json;


using static Advance_Credit_Order.Class1;




namespace Advance_Credit_Order
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Leaves the MULTI payment tab. If the saved mode is MULTI, the split amounts kept in
        /// Class1 go back into their boxes and the MULTI radio button is reselected. If another
        /// mode is saved, that mode's radio button is reselected. With no saved mode, every radio
        /// button is cleared and shaded AliceBlue. All three paths then reach the same unlock
        /// block.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                if (Class1.ExPayment == "MULTI")
                {
                  
                    textBox22.Text = "0";
                    // textBox22 and textBox21 both end up holding the text of lp_advance.
                    textBox22.Text = lp_advance.Text;
                    multi_card.Text = Class1.multi_card_val.ToString();
                    multi_cash.Text = Class1.multi_cash_val.ToString();
                    multi_paytm.Text = Class1.multi_paytm_val.ToString();
                    multi_Phonepe.Text = Class1.multi_phonepe_val.ToString();
                    textBox21.Text = lp_advance.Text;

                    tableLayoutPanel1.Enabled = true;
                    // Matching is on the radio button's caption, so it must read exactly MULTI;
                    // every button with that caption is checked and shaded LightGreen.
                    foreach (var x in from x in tableLayoutPanel1.Controls.OfType<RadioButton>()
                                      where x.Text == "MULTI"
                                      select x)
                    {
                        x.Checked = true;
                        x.BackColor = Color.LightGreen;
                    }

                    tabControl2.SendToBack();


                }
                else if (Class1.ExPayment != "")
                {
                    // Reselects the button whose caption equals the saved mode; if no caption
                    // matches, nothing is selected and no error is raised.
                    foreach (var x in from x in tableLayoutPanel1.Controls.OfType<RadioButton>()
                                      where x.Text == Class1.ExPayment
                                      select x)
                    {
                       
                        x.Checked = true;
                        x.BackColor = Color.LightGreen;
                    }
                    tabControl2.SendToBack();
                }
                else
                {
                    foreach (var x in from x in tableLayoutPanel1.Controls.OfType<RadioButton>()
                                      select x)
                    {

                        x.Checked = false;
                        x.BackColor = Color.AliceBlue;
                    }
                    tabControl2.SendToBack();
                }


                // Shared unlock block: the payment tab goes behind the form and the order panels
                // come back. When Class1.billflag is 1, panel1, panel2, panel11, the Advance
                // control and dataGridView1 are disabled again, so a bill in that state stays
                // locked.
                tabControl2.SendToBack();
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
                // This handler re-enables tabPage3, 5 and 6, button7 re-enables 3, 4 and 6, and
                // button9 re-enables 3, 4 and 5, so each one leaves out a different tab page.
                panel9.Enabled = true;
                tabPage3.Enabled = true;
                tabPage5.Enabled = true;
                tabPage6.Enabled = true;

                

            }
            catch
            {

            }
        }

        /// <summary>
        /// Leaves the NEFT tab. If NEFT is the saved mode, the transaction number, date and amount
        /// from Class1 are written back. Otherwise every payment radio button is cleared and
        /// mode_of_payment and Class1.presentPayment are emptied, so no mode stays selected.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                if (Class1.ExPayment == "NEFT")
                {
                    textBox28.Text = Class1.neft_tr_num_val.ToString();
                    // Setting a DateTimePicker's Text parses the string, so Class1.neft_date_val
                    // must be a readable date. If it is not, the exception jumps to the empty
                    // catch and skips the amount and the unlock block.
                    dateTimePicker3.Text = Class1.neft_date_val;
                    textBox26.Text = Class1.neft_payment_val;
                }
                else
                {
                    tableLayoutPanel1.Enabled = true;
                    foreach (var x in tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        x.Checked = false;
                        x.BackColor = Color.AliceBlue;
                    }
                    textBox28.Text = "";
                    textBox26.Text = "";
                    tabControl2.SendToBack();
                    mode_of_payment = "";
                    Class1.presentPayment = "";
                }
                tabControl2.SendToBack();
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
                tabPage3.Enabled = true;
                tabPage4.Enabled = true;
                tabPage6.Enabled = true;

               


            }
            catch
            {

            }
        }

        /// <summary>
        /// Leaves the cheque tab, following the same rule as button7. It either restores the cheque
        /// number, date and bank from Class1, or clears the radio buttons, the cheque fields and
        /// both payment-mode values.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            try
            {
                if (Class1.ExPayment == "CHEQUE")
                {
                    textBox29.Text = Class1.cq_num_val.ToString();
                    // As with the NEFT date, a cq_date string the picker cannot parse ends in the
                    // empty catch before the panels are unlocked.
                    dateTimePicker4.Text = Class1.cq_date.ToString();
                    textBox27.Text = Class1.cq_bank_val.ToString();
                }
                else
                {
                    tableLayoutPanel1.Enabled = true;
                    foreach (var x in tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        x.Checked = false;
                        x.BackColor = Color.AliceBlue;
                    }
                    textBox29.Text = "";
                    dateTimePicker4.Text = "";
                    textBox27.Text = "";
                    tabControl2.SendToBack();
                    mode_of_payment = "";
                    Class1.presentPayment = "";
                }
                tabControl2.SendToBack();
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
                tabPage3.Enabled = true;
                tabPage4.Enabled = true;
                tabPage5.Enabled = true;
                

            }
            catch
            {
            }
        }

        /// <summary>
        /// Confirms NEFT details. The transaction number (textBox28) and the amount (textBox26)
        /// must both be non-empty. A number of "0" is only refused when one of the two is empty.
        /// For example, "0" with amount "500" passes, while "0" with an empty amount asks for the
        /// transaction number first.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(textBox28.Text) ||
                string.IsNullOrEmpty(textBox26.Text))
                {
                    if (textBox28.Text == "" || textBox28.Text == "0")
                    {
                        MessageBox.Show("Please enter Transaction Number");
                        textBox28.Focus();
                    }
                    else if (textBox26.Text == "")
                    {
                        MessageBox.Show("Please enter Amount");
                        textBox26.Focus();
                    }
                }
                else
                {
                    // The NEFT button is checked and shaded DarkGreen, and its caption becomes
                    // mode_of_payment and Class1.presentPayment. Every radio button in
                    // tableLayoutPanel1 is enabled, whatever its caption.
                    foreach (var x in tableLayoutPanel1.Controls.OfType<RadioButton>())
                    {
                        if (x.Text == "NEFT")
                        {
                            x.Checked = true;
                            x.BackColor = Color.DarkGreen;
                            mode_of_payment = x.Text;
                            Class1.presentPayment = x.Text;
                            tabControl2.SendToBack();
                        }
                        x.Enabled = true;
                    }
                    // Uses the same billflag unlock rule as the exit handlers, but only after
                    // validation passes; a failed check leaves the panels as they were.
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
                    tabPage3.Enabled = true;
                    tabPage4.Enabled = true;
                    tabPage6.Enabled = true;

                   
                }
            }
            catch
            {
            }
        }
       
        /// <summary>
        /// Runs when a credit product is picked. The product row is read by exact product_name only
        /// when Ping_server sets Class1.IsConnected to 1; otherwise the fields keep their previous
        /// values.
        /// </summary>
        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        cn.Open();
                        // Indexes used below follow this select list: 0 pr_id, 1 basic_rate, 2
                        // uom, 3 basic_tax_percent, 4 basic_tax_amount, 5 price, 6 discount_perc.
                        string query = "select pr_id,basic_rate,uom,basic_tax_percent,basic_tax_amount,price,discount_perc from product where product_name=@product_name";
                        using (SQLiteCommand cmd = new SQLiteCommand(query, cn))
                        {
                            cmd.Parameters.AddWithValue("@product_name", cr_product.Text);
                            cmd.ExecuteNonQuery();
                            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            // Both boxes are cleared before Rows[0] is read. A name with no match
                            // then throws into the empty catch and leaves them blank, which fails
                            // the non-empty check in bunifuImageButton4_Click.
                            textBox42.Text = "";
                            cr_price.Text = "";
                            textBox42.Text = dt.Rows[0][0].ToString();

                            label28.Text = dt.Rows[0][2].ToString();
                            cr_price.Text = dt.Rows[0][5].ToString();
                            textBox43.Text = dt.Rows[0][1].ToString();
                            textBox44.Text = dt.Rows[0][3].ToString();
                            textBox45.Text = dt.Rows[0][4].ToString();
                            textBox51.Text = dt.Rows[0][6].ToString();

                            // textBox52 gets the per-unit discount, basic_rate × discount_perc /
                            // 100; for example 250 × 8 / 100 = 20.
                            textBox52.Text = ((Convert.ToDouble(textBox43.Text)) * (Convert.ToDouble(textBox51.Text)) / 100).ToString();
                            // Clearing the quantity raises textBox8_TextChanged, which empties
                            // cr_totalPrice until a new quantity is typed.
                            cr_QTY.Text = "";


                        }
                        cn.Close();

                    }
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Handles edits to cr_QTY and keeps cr_totalPrice equal to quantity × cr_price; for
        /// example 3 × 12.5 shows "37.5". A quantity or price that will not convert lands in the
        /// catch and blanks the total.
        /// </summary>
        private void textBox8_TextChanged(object sender, EventArgs e)
        {
            if (cr_QTY.Text != "")
            {
                try
                {
                    // The character class allows only spaces, digits and dots. Any other character
                    // causes the last character to be dropped. Setting Text raises this handler
                    // again, so the inner call recomputes before the outer one continues.
                    if (Regex.IsMatch(cr_QTY.Text, "[^ 0.0-9.0]"))
                    {
                        cr_QTY.Text = cr_QTY.Text.Remove((cr_QTY.Text.Length - 1));

                    }
                    double a = Convert.ToDouble(cr_QTY.Text);
                    double b = Convert.ToDouble(cr_price.Text);
                    double tot = (a * b);
                    // The "#.##" format rounds to two places and drops zeros: 0.5 shows as ".5"
                    // and a product of 0 shows as an empty string. An empty total then fails the
                    // cr_totalPrice check in bunifuImageButton4_Click.
                    this.cr_totalPrice.Text = tot.ToString("#.##");
                }
                catch
                { cr_totalPrice.Text = ""; }
            }
            else
            {
                cr_totalPrice.Text = "";
            }
        }
        
        /// <summary>
        /// Adds the entered credit product as a row of dataGridView2. Every entry box must be
        /// non-empty, and textBox42 must hold a pr_id that exists in product. cr_QTY and textBox54
        /// must also parse as numbers, since nothing in this handler catches a missing row or a
        /// failed Convert.
        /// </summary>
        private void bunifuImageButton4_Click(object sender, EventArgs e)
        {
            if ((textBox42.Text != "") && (cr_product.Text != "") && (textBox43.Text != "") && (cr_QTY.Text != "") && (textBox44.Text != "") && (textBox45.Text != "")
            && (cr_price.Text != "") && (cr_totalPrice.Text != "") && (textBox41.Text != ""))
            {
                double disc_perc = 0.0;
                double basic_rate = 0.0;
                double total_taxp = 0.0;
                double cgst_after_discount = 0.0;
                double sgst_after_discount = 0.0;
                double cgst_percent = 0.0;
                double sgst_percent = 0.0;
                double cgst_amt = 0.0;
                double sgst_amt = 0.0;
                double discount_amount = 0.0;
                double total_after_discount = 0.0;
                double aftr_tax = 0.0;
                double final_rest = 0.0;
                double total_val_without_tax = 0.0;
                using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    cn.Open();
                    // Indexes below: 0 discount_perc, 1 basic_rate, 2 basic_tax_percent, 3
                    // hsn_code, 4 product_no.
                    string query = "select discount_perc,basic_rate,basic_tax_percent,hsn_code,product_no from product where pr_id=@pr_id";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, cn))
                    {
                        cmd.Parameters.AddWithValue("@pr_id", textBox42.Text);
                        cmd.ExecuteNonQuery();
                        SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows[0][2].ToString() == "0")
                        { total_taxp = 0.0; }
                        else
                        {
                            total_taxp = Convert.ToDouble(dt.Rows[0][2]);
                        }
                        if (dt.Rows[0][0].ToString() == "0")
                        { disc_perc = 0.0; }
                        else
                        {
                            disc_perc = Convert.ToDouble(dt.Rows[0][0]);
                        }

                        basic_rate = Convert.ToDouble(dt.Rows[0][1]);
                        // The tax percent is split evenly into CGST and SGST. With basic_rate 100,
                        // quantity 2, tax 18 and discount 5, this gives discount_amount 10,
                        // total_after_discount 190, aftr_tax 34.2, 17.1 for each after-discount
                        // half, and final_rest 224.2.
                        cgst_percent = (total_taxp / 2);
                        sgst_percent = (total_taxp / 2);
                        cgst_amt = ((((basic_rate) * (sgst_percent) / 100)));
                        sgst_amt = ((((basic_rate) * (cgst_percent)) / 100));
                        discount_amount = (((basic_rate) * (Convert.ToDouble(cr_QTY.Text) * (disc_perc)) / 100));
                        total_after_discount = ((((basic_rate) * (Convert.ToDouble(cr_QTY.Text)))) - (discount_amount));
                        aftr_tax = ((total_after_discount) * (total_taxp) / 100);
                        cgst_after_discount = ((total_after_discount) * (cgst_percent) / 100);
                        sgst_after_discount = ((total_after_discount) * (sgst_percent) / 100);
                        final_rest = (total_after_discount) + (aftr_tax);
                        // Rate × quantity before discount, 200 in that example; this is the value
                        // placed in the row's sixth cell.
                        total_val_without_tax = ((basic_rate) * (Convert.ToDouble(cr_QTY.Text)));

                        // Both branches fill the columns dataGridView2 has; the category id, HSN code
                        // and product number go last, as the order-edit path loads them.
                        if ((dt.Rows[0][2].ToString() != "0") && (dt.Rows[0][0].ToString() != "0"))
                        {
                            dataGridView2.Rows.Add(textBox42.Text, cr_product.Text, label28.Text, textBox43.Text, cr_QTY.Text, total_val_without_tax, textBox44.Text, textBox45.Text, cr_price.Text, cr_totalPrice.Text,
                       textBox41.Text, null, textBox41.Text, dt.Rows[0][3].ToString(), dt.Rows[0][4].ToString());
                        }
                        else
                        {
                            dataGridView2.Rows.Add(textBox42.Text, cr_product.Text, label28.Text, textBox43.Text, cr_QTY.Text, total_val_without_tax, textBox44.Text, textBox45.Text, cr_price.Text, cr_totalPrice.Text,
                       textBox41.Text, null, textBox41.Text, dt.Rows[0][3].ToString(), dt.Rows[0][4].ToString());
                        }
                        // textBox54 accumulates the quantities of all added lines; for example,
                        // adding 3 and then 2 leaves "5".
                        textBox54.Text = (Convert.ToDouble(textBox54.Text) + Convert.ToDouble(cr_QTY.Text)).ToString();
                        // The entry boxes are reset to "0" or empty for the next line; clearing
                        // cr_QTY also blanks cr_totalPrice through textBox8_TextChanged.
                        textBox42.Text = "0";
                        cr_product.Text = "";
                        textBox43.Text = "0";
                        cr_QTY.Text = "";
                        textBox44.Text = "0";
                        textBox45.Text = "0";
                        cr_price.Text = "0";
                        cr_totalPrice.Text = "";
                        textBox41.Text = "0";
                        cr_category.Text = "";
                        // Unchecking cr_custom fires checkBox2_CheckedChanged, which resets
                        // discounts and calls Remove_CRDiscount only when the server answers, so
                        // the totals are worked out again here as well.
                        if (cr_custom.Checked)
                        {
                            cr_custom.Checked = false;
                            CRfinalcalculation();
                        }
                        else
                        {
                            CRfinalcalculation();
                        }
                    }
                    cn.Close();
                }
            }
        }
        /// <summary>
        /// The body is empty, so a text change in textBox20 triggers nothing.
        /// </summary>
        private void textBox20_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Checking cr_custom shows textBox2 empty, ready for a custom amount. It also clears and
        /// disables cr_cat, cr_flat and cr_comboFlat, so only one kind of discount can be set.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (cr_custom.Checked)
            {
                textBox75.Text = "0";

                textBox2.Enabled = true;
                cr_cat.Checked = false;
                cr_cat.Enabled = false;
                cr_flat.Checked = false;
                cr_flat.Enabled = false;
                cr_comboFlat.Text = "0";
                cr_comboFlat.Enabled = false;
                label86.Visible = true;
                textBox2.Visible = true;
                textBox2.Text = "";
            }
            else
            {
                // Unchecking restores the other discount options only when Ping_server reports a
                // connection. Without one, the box is unchecked while textBox2 stays visible and
                // cr_cat and cr_flat stay disabled.
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    cr_cat.Enabled = true;
                    cr_flat.Enabled = true;
                    cr_ComboCustom.Text = "0";
                    cr_comboFlat.Text = "0";
                    cr_comboFlat.Enabled = true;
                    // textBox81 and cr_grandTot are zeroed before Remove_CRDiscount is called, and
                    // textBox2 is hidden and set to "0" only after that call.
                    textBox81.Text = "0";
                    cr_grandTot.Text = "0";
                    Remove_CRDiscount();
                    
                   
                    textBox2.Enabled = false;
                    label86.Visible = false;
                    textBox2.Visible = false;
                    textBox2.Text = "0";
                }
            }
        }

        /// <summary>
        /// This handler and the next two are empty and do nothing when raised.
        /// </summary>
        private void bunifuTextBox16_TextChange(object sender, EventArgs e)
        {

        }

        private void bunifuTextBox15_TextChange(object sender, EventArgs e)
        {

        }

        private void radioButton21_CheckedChanged(object sender, EventArgs e)
        {

        }

      

        /// <summary>
        /// Reloads dataGridView3 with open bills, newest bill_id first. textBox78 and
        /// dateTimePicker7 are reset before the query runs.
        /// </summary>
        public void order_list_refresh()
        {
            try
            {
                textBox78.Text = "";
                dateTimePicker7.Text = "";
                using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    cn.Open();
                    // strftime returns dates as dd-mm-yyyy; a stored date SQLite cannot read
                    // yields NULL, which shows as an empty cell. The filters are exact text
                    // comparisons, and a row whose stlmnt_status or status is NULL is left out as
                    // well, because != against NULL is never true.
                    string query = "SELECT bill_no,strftime('%d-%m-%Y',bill_date) as bill_date,cust_name,cust_phone,status,strftime('%d-%m-%Y',delivery_date) as delivery_date,delivery_time,bill_id,mop FROM product_billdetail where  stlmnt_status!='Settelled' and status!='closed' order by bill_id DESC";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, cn))
                    {
                        cmd.ExecuteNonQuery();
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                        da.Fill(dt);
                        // The grid is cleared only after dt has been filled, so a failed query
                        // ends in the empty catch with the old rows still shown.
                        dataGridView3.Rows.Clear();
                        
                        Column31.Visible = true;
                        Column32.Visible = true;
                        for (int i = 0; i <= (dt.Rows.Count - 1); i++)
                        {
                            // Cells are added in select-list order, nine per row, so the first
                            // nine columns of dataGridView3 must line up with bill_no through mop.
                            dataGridView3.Rows.Add(dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString(), dt.Rows[i][2].ToString(),
                                dt.Rows[i][3].ToString(), dt.Rows[i][4].ToString(), dt.Rows[i][5].ToString(), dt.Rows[i][6].ToString(), dt.Rows[i][7].ToString(), dt.Rows[i][8].ToString());
                        }
                    }
                    cn.Close();
                }
            }
            catch
            {

            }
        }
    }

}
