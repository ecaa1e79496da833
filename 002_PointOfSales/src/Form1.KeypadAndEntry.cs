/*
 * Handles the billing form's on-screen keypad, the cart edits it drives, and the discount,
 * order-id, no-charge and split-payment panels. Digit buttons build a number in item_qty_no.
 * discount_accept_Click then writes that number into the cart row at rwindx, either as a quantity
 * (flagqty) or as a basic price (basicflag), and recomputes totals through calculation and
 * finalcalculation. Along the way, the payment-mode radio buttons in tableLayoutPanel4 and
 * tableLayoutPanel9 and printbuttons are unchecked, locked or reopened. Text-changed handlers
 * filter typed characters and enable accept buttons once the required fields are filled. The
 * multi-payment handlers keep multi_balance equal to the bill minus the cash, card and paytm
 * boxes. A daily log writer and a loader that copies outlet server settings from the local SQLite
 * database into shared fields complete the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Advance_Credit_Order;
using System.Data.SQLite;
using System.Configuration;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Management;
using System.ServiceProcess;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PointOfSales
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Applies the keypad value in item_qty_no to the cart row at rwindx. It first sets the
        /// payment controls according to whether the value is empty or "0". Then flagqty == 1
        /// writes the value to cell 3 and clears basicflag, or basicflag == 1 writes it to cell 2
        /// and clears flagqty. Because the quantity block clears basicflag before the price block
        /// is tested, only the quantity block runs when both flags are set. Any exception is
        /// swallowed, leaving whatever changes were already made.
        /// </summary>
        private void discount_accept_Click(object sender, EventArgs e)
        {
            try
            {

                // An empty or "0" entry recomputes totals, locks the item panel, the category
                // display and printing, and disables the payment modes.
                if (item_qty_no.Text == "0" || item_qty_no.Text == "")
                {
                    calculation();
                    finalcalculation();
                    panel11.Enabled = false;
                    catdisplay.Enabled = false;
                    printbuttons.Enabled = false;
                    // Under category_section 1, the tableLayoutPanel4 modes are also unchecked and
                    // mode_of_payment is cleared. Otherwise an existing check is kept and the
                    // buttons are only disabled.
                    if (Class1.category_section == 1)
                    {
                        foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            r.Checked = false;
                            r.Enabled = false;
                            mode_of_payment = "";
                            printbuttons.Enabled = false;
                        }

                    }
                    else
                    {
                        foreach (RadioButton x in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            x.Enabled = false;
                            printbuttons.Enabled = false;

                        }
                    }

                    // The tableLayoutPanel9 modes are unchecked and disabled in both cases, and
                    // mode_of_payment is cleared with them.
                    foreach (RadioButton by in tableLayoutPanel9.Controls.OfType<RadioButton>())
                    {
                        by.Checked = false;
                        by.Enabled = false;
                        mode_of_payment = "";
                        printbuttons.Enabled = false;
                    }
                }
                else
                {
                    // A non-zero entry reopens both payment panels. Under category_section 1 every
                    // tableLayoutPanel4 mode is unchecked, so a mode has to be picked again.
                    // Otherwise checks are kept, and printbuttons is enabled as long as the panel
                    // holds at least one radio button.
                    tableLayoutPanel4.Enabled = true;
                    tableLayoutPanel9.Enabled = true;
                    if (Class1.category_section == 1)
                    {
                        foreach (RadioButton cr in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            cr.Checked = false;
                            cr.Enabled = true;
                            mode_of_payment = "";
                        }


                    }
                    else
                    {
                        foreach (RadioButton ct in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            ct.Enabled = true;
                            printbuttons.Enabled = true;
                        }
                    }
                    // The tableLayoutPanel9 modes are always unchecked here, whatever
                    // category_section is.
                    foreach (RadioButton cv in tableLayoutPanel9.Controls.OfType<RadioButton>())
                    {
                        cv.Checked = false;
                        cv.Enabled = true;
                        mode_of_payment = "";
                    }


                }

                //Change Quantity
                if (flagqty == 1)
                {
                    // Clearing basicflag stops the basic-price block below from also consuming
                    // this entry.
                    basicflag = 0;
                    // For an rwindx outside the rows, the collection indexer throws rather than
                    // returning null, and the outer catch ends the handler.
                    if (Cartdataview.Rows[rwindx] == null)
                    {
                        try
                        {
                        }
                        catch
                        {

                        }

                    }
                    else
                    {
                        // A zero or empty entry sets the row's quantity to 0 and locks the item
                        // panel and category display. This branch makes no further recalculation.
                        if ((item_qty_no.Text) == "" || (item_qty_no.Text) == "0")
                        {

                            NQTY = 0;

                            Cartdataview.Rows[rwindx].Cells[3].Value = (NQTY);
                            discountpanel.Visible = false;
                            discountpanel.SendToBack();
                            panel11.Enabled = false;
                            catdisplay.Enabled = false;
                        }
                        else
                        {
                            // The catalogue is held as a JSON string in prodcts_list and is
                            // deserialized on every accept. The product is found by matching pr_id
                            // with cell 27 of the cart row; for example, a cell holding 12 selects
                            // the product whose pr_id is 12.
                            List<product> itemContent = JsonConvert.DeserializeObject<List<product>>(prodcts_list);

                            foreach (var displayC in itemContent)
                            {
                                if (displayC.pr_id == Convert.ToInt32(Cartdataview.Rows[rwindx].Cells[27].Value))
                                {
                                    if (displayC.qty_sales_type.ToString() == "1")
                                    {
                                        NQTY = 0;


                                        NQTY = NQTY + Convert.ToDouble(item_qty_no.Text);

                                        Cartdataview.Rows[rwindx].Cells[3].Value = NQTY;
                                        panel11.Enabled = true;
                                        catdisplay.Enabled = true;
                                        refreshbutton.Enabled = true;

                                        // discountbutton is enabled only when tableLayoutPanel1
                                        // holds a control named button20.
                                        foreach (Button btn in tableLayoutPanel1.Controls)
                                        {
                                            if (btn.Name == "button20")
                                            {
                                                discountbutton.Enabled = true;
                                            }
                                        }

                                        if (Class1.category_section == 1)
                                        {
                                            foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                            {
                                                r.Checked = false;
                                                r.Enabled = true;
                                            }

                                        }
                                        else
                                        {
                                            foreach (RadioButton x in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                            {
                                                x.Enabled = true;

                                            }
                                        }
                                        foreach (RadioButton by in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                        {
                                            by.Checked = false;
                                            by.Enabled = true;

                                        }
                                        discountpanel.Visible = false;
                                        discountpanel.SendToBack();
                                        // Totals are recomputed after the new quantity is written.
                                        // The entry is then reset to "0" so that the next digit
                                        // key replaces it instead of appending to it.
                                        calculation();
                                        finalcalculation();
                                        item_qty_no.Text = "0";
                                    }
                                    else
                                    {
                                        NQTY = 0;

                                
                                        NQTY = NQTY + (Convert.ToDouble(item_qty_no.Text));

                                        Cartdataview.Rows[rwindx].Cells[3].Value = NQTY;
                                        panel11.Enabled = true;
                                        catdisplay.Enabled = true;
                                        refreshbutton.Enabled = true;

                                        foreach (Button btn in tableLayoutPanel1.Controls)
                                        {
                                            if (btn.Name == "button20")
                                            {
                                                discountbutton.Enabled = true;
                                            }
                                        }
                                        if (Class1.category_section == 1)
                                        {
                                            foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                            {
                                                r.Checked = false;
                                                r.Enabled = true;
                                            }

                                        }
                                        else
                                        {
                                            foreach (RadioButton x in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                            {
                                                x.Enabled = true;

                                            }
                                        }
                                        foreach (RadioButton by in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                        {
                                            by.Checked = false;
                                            by.Enabled = true;

                                        }
                                        discountpanel.Visible = false;
                                        discountpanel.SendToBack();
                                        calculation();
                                        finalcalculation();
                                        item_qty_no.Text = "0";
                                    }
                                }
                            }
                            // These calls run after the loop even when no catalogue product
                            // matched cell 27. In that case totals are refreshed but the row's
                            // quantity is left unchanged.
                            calculation();
                            finalcalculation();
                            item_qty_no.Text = "0";
                        }

                    }

                }

                //Change basic price
                if (basicflag == 1)
                {

                    // Mirrors the quantity block: clearing flagqty leaves basicflag as the only
                    // active mode.
                    flagqty = 0;
                    if (Cartdataview.Rows[rwindx] == null)
                    {
                        try
                        {
                        }
                        catch
                        {

                        }

                    }
                    else
                    {



                        // A zero or empty entry sets the basic price in cell 2 to 0 and locks the
                        // item panel and category display.
                        if (item_qty_no.Text == "" || item_qty_no.Text == "0")
                        {
                            BASIC = 0;

                            Cartdataview.Rows[rwindx].Cells[2].Value = (BASIC);
                            discountpanel.Visible = false;
                            discountpanel.SendToBack();
                            catdisplay.Enabled = false;
                            panel11.Enabled = false;
                        }
                        else
                        {
                            BASIC = 0;
                            // The entry replaces the price, so "45" sets cell 2 to 45. Text that
                            // cannot be parsed throws into the outer catch, and the price is left
                            // unchanged.
                            BASIC = BASIC + (Convert.ToDouble(item_qty_no.Text));

                            Cartdataview.Rows[rwindx].Cells[2].Value = (BASIC);
                            panel11.Enabled = true;
                            catdisplay.Enabled = true;
                            refreshbutton.Enabled = true;
                            // Every row overwrites discountbutton's state, so the last row decides
                            // it. For example, rows whose cell 1 reads [ADVANCE, ITEM] leave the
                            // button enabled, while [ITEM, ADVANCE] leave it disabled. A null in
                            // cell 1 throws on ToString and ends the handler.
                            for (int i = 0; i < Cartdataview.Rows.Count; i++)
                            {
                                if(Cartdataview.Rows[i].Cells[1].Value.ToString()== "ADVANCE")
                                {
                                    foreach (Button btn in tableLayoutPanel1.Controls)
                                    {
                                        if (btn.Name == "button20")
                                        {
                                            discountbutton.Enabled = false;
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Button btn in tableLayoutPanel1.Controls)
                                    {
                                        if (btn.Name == "button20")
                                        {
                                            discountbutton.Enabled = true;
                                        }
                                    }
                                }
                            }
                            

                            // Payment modes are reopened with the same category_section rule as
                            // the quantity block, and both payment panels are enabled again.
                            if (Class1.category_section == 1)
                            {
                                foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                {
                                    r.Checked = false;
                                    r.Enabled = true;
                                }

                            }
                            else
                            {
                                foreach (RadioButton x in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                {
                                    x.Enabled = true;

                                }
                            }

                            foreach (RadioButton by in tableLayoutPanel9.Controls.OfType<RadioButton>())
                            {
                                by.Checked = false;
                                by.Enabled = true;

                            }
                            discountpanel.Visible = false;

                            discountpanel.SendToBack();
                            tableLayoutPanel4.Enabled = true;
                            tableLayoutPanel9.Enabled = true;

                        }
                        // Unlike the quantity block, totals are recomputed here after a zero price
                        // as well.
                        calculation();
                        finalcalculation();
                        item_qty_no.Text = "0";
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Digit key: a lone "0" is replaced, and anything else has the digit appended. For
        /// example, "0" becomes "1", and "12" becomes "121". An empty text gets the digit appended.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "1";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "1";
            }
        }

        /// <summary>
        /// Same replace-or-append rule as button21_Click, for digit 2. The keys for 3 to 9 below
        /// follow it too.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "2";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "2";

            }
        }

        private void button27_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "3";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "3";
            }
        }

        private void button28_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "4";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "4";
            }
        }

        private void button29_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "5";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "5";
            }
        }

        private void button30_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "6";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "6";
            }
        }

        private void button31_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "7";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "7";
            }
        }

        private void button32_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "8";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "8";
            }
        }

        private void button33_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "9";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "9";
            }
        }

        /// <summary>
        /// Zero key: a lone "0" stays "0", so leading zeros never build up. For example, "0" stays
        /// "0", while "5" becomes "50".
        /// </summary>
        private void button34_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = "0";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + "0";
            }
        }

        /// <summary>
        /// Decimal key: a lone "0" becomes ".", and anything else has a point appended. Nothing
        /// checks for an existing point, so "1.5" can become "1.5.", and the next accept then fails
        /// to parse the text and changes nothing.
        /// </summary>
        private void button35_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text == "0" && (item_qty_no.Text) != null)
            {
                item_qty_no.Text = ".";
            }
            else
            {
                item_qty_no.Text = item_qty_no.Text + ".";

            }
        }

        /// <summary>
        /// Backspace: removes the last character, but a single remaining character becomes "0"
        /// instead of empty text. For example, "12" becomes "1" and then "0". Empty text is left
        /// unchanged.
        /// </summary>
        private void button36_Click(object sender, EventArgs e)
        {
            if (item_qty_no.Text != string.Empty)
            {
                int len = item_qty_no.Text.Length;
                if (len != 1)
                {
                    item_qty_no.Text = item_qty_no.Text.Remove(len - 1);
                }
                else
                {
                    item_qty_no.Text = 0.ToString();

                }
            }
        }

        /// <summary>
        /// Accepts the discount panel. With flagSwiggy set, it acts only when the percent combo
        /// holds a real value, then reopens the tableLayoutPanel9 modes unchecked. Otherwise it
        /// always acts, resetting the tableLayoutPanel4 modes and every multi-payment box.
        /// </summary>
        public void disc_acceptbutton_Click(object sender, EventArgs e)
        {
            try
            {
                if (flagSwiggy==1)
                {
                    // && binds tighter than ||, so this reads as (Enabled && Text == "0") || Text
                    // == "". Empty text blocks the accept whether or not the combo is enabled,
                    // while "0" blocks it only when the combo is enabled.
                    if (comboBoxdiscpercent.Enabled && comboBoxdiscpercent.Text == "0" || comboBoxdiscpercent.Text == "")
                    {

                    }
                    else
                    {
                        discountcancelbutton.Enabled = true;
                        tabControl1.Visible = false;
                        calculation();
                        finalcalculation();
                        tableLayoutPanel9.Enabled = true;
                        foreach (RadioButton r in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {


                            r.Enabled = true;
                            r.Checked = false;

                        }
                    }
                }
                else
                {
                    
                    discountcancelbutton.Enabled = true;
                    tabControl1.Visible = false;
                    calculation();
                    finalcalculation();
                    tableLayoutPanel4.Enabled = true;
                    // Each mode is enabled and unchecked, except the one named NC, which stays
                    // disabled after a discount. printbuttons stays disabled until a mode is
                    // chosen again. The bill and multi-payment boxes are reset inside the loop, so
                    // with no radio buttons they keep their values.
                    foreach (RadioButton x in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        x.Enabled = true;
                        x.Checked = false;
                        if (x.Name == "NC")
                        {
                            x.Enabled = false;
                        }
                        printbuttons.Enabled = false;
                        x.Checked = false;
                        bill_amount.Text = "0";
                        multi_cash.Text = "0";
                        multi_card.Text = "0";
                        multi_paytm.Text = "0";
                        multi_balance.Text = "0";
                        multi_accept.Enabled = false;
                    }
                }
               
            }
            catch (Exception ee)
            {
                // Unlike the other handlers here, this one shows the full exception text to the
                // user.
                MessageBox.Show(ee.ToString());
            }
        }

        /// <summary>
        /// Accept and cancel are available only for a percent other than empty or "0".
        /// </summary>
        private void comboBoxdiscpercent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxdiscpercent.Text == "" || comboBoxdiscpercent.Text == "0")
                {
                    disc_acceptbutton.Enabled = false;
                    discountcancelbutton.Enabled = false;



                }
                else
                {
                    disc_acceptbutton.Enabled = true;
                    discountcancelbutton.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Filters the item-name search and shows matching items. Any character other than a letter
        /// or space removes the last character. Setting Text raises this handler again, so the
        /// check repeats until the text passes; for example, pasted "a1b" becomes "a1" and then
        /// "a". A passing text shows only the panel11 controls whose Text starts with it, ignoring
        /// case. An empty search shows every control.
        /// </summary>
        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Regex.IsMatch(richTextBox1.Text, "[^a-z A-Z]"))
                {
                    richTextBox1.Text = richTextBox1.Text.Remove(richTextBox1.Text.Length - 1);
                }
                else
                {
                    panel11.SuspendLayout();

                    foreach (Control control in panel11.Controls)
                    {
                        if (control.Text.ToLower().StartsWith(richTextBox1.Text.ToLower()))
                            control.Visible = true;
                        else
                            control.Visible = false;
                    }
                    panel11.ResumeLayout();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Keeps the item search to digits by trimming the last character. Because each trim
        /// re-raises the handler, trimming continues until no non-digit remains.
        /// </summary>
        private void itemsearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Regex.IsMatch(itemsearch.Text, "[^0-9]"))
                {
                    itemsearch.Text = itemsearch.Text.Remove(itemsearch.Text.Length - 1);
                }
            }
            catch
            {

            }
        }

        private void Form1_Shown(object sender, EventArgs e)
        {

        }


        private void discountcancelbutton_Click(object sender, EventArgs e)
        {

            discount_reset();

        }

        /// <summary>
        /// Acts only when category_section is 1; otherwise nothing changes. It clears the discount
        /// names, resets both discount combos to "0", and disables the discount controls. It then
        /// hides tabControl1, recomputes totals, and unchecks and disables the tableLayoutPanel4
        /// modes together with printbuttons.
        /// </summary>
        public void refresh()
        {
            try
            {
                if (Class1.category_section == 1)
                {
                    disc_given_by.Text = "";
                    disc_given_to.Text = "";
                    comboBoxdiscpercent.Text = "0";
                    categorywisecomBox.Text = "0";

                    comboBoxdiscpercent.Enabled = false;
                    categorywisecomBox.Enabled = false;
                    disc_acceptbutton.Enabled = false;
                    discountcancelbutton.Enabled = false;
                    tabControl1.Visible = false;
                    calculation();
                    finalcalculation();

                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        r.Checked = false;
                        r.Enabled = false;
                        printbuttons.Enabled = false;
                    }



                }
            }
            catch
            {

            }
        }


        private void sumbasic_Click(object sender, EventArgs e)
        {

        }

        private void richTextBox1_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the order ID in idtextBox against every picked_up_id stored in product_billdetail
        /// in the local SQLite database. An empty ID disables printing and unchecks the
        /// tableLayoutPanel9 modes. A database or configuration failure is swallowed, and printing
        /// stays in its previous state.
        /// </summary>
        private void button13_Click_1(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;
                if (idtextBox.Text == "")
                {


                    printbuttons.Enabled = false;
                    foreach (RadioButton x in tableLayoutPanel9.Controls.OfType<RadioButton>())
                    {
                        if (x.Checked)
                        {
                            x.Checked = false;
                        }
                    }
                }
                else
                {
                    // If no connection string named localdatabase is configured, the indexer
                    // returns null, reading ConnectionString throws, and the outer catch ends the
                    // check.
                    using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        cn.Close();
                        cn.Open();
                        using (SQLiteCommand com = new SQLiteCommand("SELECT picked_up_id from product_billdetail", cn))
                        {
                            DataTable dt = new DataTable();
                            SQLiteDataAdapter da = new SQLiteDataAdapter(com);
                            da.Fill(dt);
                            // With no stored rows, the entered ID is accepted without comparison.
                            if (dt.Rows.Count == 0)
                            {
                                printbuttons.Enabled = true;
                                foreach (RadioButton x in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                {
                                    if (x.Checked)
                                    {
                                        // The checked tableLayoutPanel9 mode becomes
                                        // mode_of_payment. If none is checked, mode_of_payment
                                        // keeps its old value.
                                        mode_of_payment = x.Text;
                                        x.Checked = true;
                                    }
                                }
                            }
                            else
                            {
                                // Every stored ID is compared to the entry as an exact,
                                // case-sensitive string. Non-matching rows enable printing. The
                                // first matching row shows the message, locks every tab except
                                // tabPage4 and ends the search, so printing stays disabled.
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {


                                    if (dt.Rows[i][0].ToString() != idtextBox.Text)
                                    {

                                        printbuttons.Enabled = true;
                                        foreach (RadioButton x in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                        {
                                            if (x.Checked)
                                            {
                                                mode_of_payment = x.Text;
                                                x.Checked = true;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        MessageBox.Show("ID already Exist!! Enter Valid ID");
                                        printbuttons.Enabled = false;
                                        button13.Enabled = false;
                                        tabControl1.Visible = true;
                                        tabControl1.SelectTab(tabPage4);
                                        tabPage1.Enabled = false;
                                        tabPage2.Enabled = false;
                                        tabPage3.Enabled = false;
                                        tabPage4.Enabled = true;
                                        break;
                                    }





                                }

                            }
                        }

                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>The social-order tab is complete once the order id is typed: button13 then checks it.</summary>
        private void idtextBox_TextChanged(object sender, EventArgs e)
        {
            button13.Enabled = idtextBox.Text != "";
        }

        /// <summary>The advance panel is accepted once customer, mobile and order number are filled in.</summary>
        private void advance_details_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as filled here.
            advance_accept.Enabled = adnance_cust.Text != "" && advance_mobile.Text != "" && advance_order_no.Text != "";
        }

        /// <summary>
        /// Accepting only hides the tab control. The advance details stay in their text boxes.
        /// </summary>
        private void advance_accept_Click(object sender, EventArgs e)
        {
            tabControl1.Visible = false;
        }

        private void richTextBox1_Enter(object sender, EventArgs e)
        {

        }

    

        private void itemsearch_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// A text of exactly eleven digits loses its last character, so typing one digit at a time
        /// stops at ten. Texts of other lengths, or texts containing non-digits, are kept as they
        /// are. Otherwise approval is allowed once the customer name and nc_type are both filled.
        /// </summary>
        private void nc_cust_phone_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Regex.IsMatch(nc_cust_phone.Text, @"\A[0-9]{11}\z"))
                {
                    nc_cust_phone.Text = nc_cust_phone.Text.Remove(nc_cust_phone.Text.Length - 1);
                }
                else
                {

                    if (nc_cust_name.Text == "" || nc_type.Text == "")
                    {
                        nc_approved_by.Enabled = false;

                    }
                    else
                    {
                        nc_approved_by.Enabled = true;
                    }
                }
            }
            catch
            {

            }
        }

       

        /// <summary>
        /// Clearing richTextBox1 re-raises its TextChanged handler, and an empty search makes every
        /// panel11 item visible again.
        /// </summary>
        private void itemsearch_Click(object sender, EventArgs e)
        {
            try
            {
                richTextBox1.Text = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the final character is tested, so a non-letter typed at the end is trimmed,
        /// including a space. With flagSwiggy set, the percent combo is shown and enabled whether
        /// or not disc_given_to is filled. Otherwise both names are required, and the discount kind
        /// is chosen in priority order: defaultdiscflag, then catdiscflag, then flatdiscflag. The
        /// default kind enables accept and cancel directly and keeps the percent combo locked.
        /// </summary>
        private void disc_given_by_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Regex.IsMatch(disc_given_by.Text, "[^a-zA-Z]$"))
                {
                    disc_given_by.Text = disc_given_by.Text.Remove(disc_given_by.Text.Length - 1);
                }
                else
                {
                    if (flagSwiggy == 1)
                    {
                        label16.Visible = true;
                        comboBoxdiscpercent.Visible = true;
                        comboBoxdiscpercent.Enabled = true;
                        comboBoxdiscpercent.BringToFront();
                        
                    }
                    else
                    {
                        if (disc_given_to.Text == "" || disc_given_by.Text == "")
                        {
                            comboBoxdiscpercent.Enabled = false;
                            categorywisecomBox.Enabled = false;
                            disc_acceptbutton.Enabled = false;
                        }
                        else
                        {
                            if (defaultdiscflag == 1)
                            {
                                disc_acceptbutton.Enabled = true;
                                discountcancelbutton.Enabled = true;
                                comboBoxdiscpercent.Enabled = false;
                            }
                            else if (catdiscflag == 1)
                            {
                                categorywisecomBox.Enabled = true;
                            }
                            else if (flatdiscflag == 1)
                            {
                                comboBoxdiscpercent.Enabled = true;
                            }
                        }
                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Here the whole text is tested, so a non-letter anywhere triggers trimming of the last
        /// character until the text passes. The flagSwiggy case is reached only after both names
        /// are filled, and it runs after the discount kind has been applied, so it re-enables the
        /// percent combo even under defaultdiscflag.
        /// </summary>
        private void disc_given_to_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Regex.IsMatch(disc_given_to.Text, "[^a-zA-Z]"))
                {
                    disc_given_to.Text = disc_given_to.Text.Remove(disc_given_to.Text.Length - 1);
                }
                else
                {
                    if (disc_given_by.Text == "" || disc_given_to.Text == "")
                    {
                        comboBoxdiscpercent.Enabled = false;
                        categorywisecomBox.Enabled = false;
                        disc_acceptbutton.Enabled = false;
                    }
                    else
                    {
                        if (defaultdiscflag == 1)
                        {
                            disc_acceptbutton.Enabled = true;
                            discountcancelbutton.Enabled = true;
                            comboBoxdiscpercent.Enabled = false;
                        }
                        else if (catdiscflag == 1)
                        {
                            categorywisecomBox.Enabled = true;
                        }
                        else if (flatdiscflag == 1)
                        {
                            comboBoxdiscpercent.Enabled = true;
                        }
                        if (flagSwiggy == 1)
                        {
                            label16.Visible = true;
                            comboBoxdiscpercent.Visible = true;
                            comboBoxdiscpercent.Enabled = true;
                            comboBoxdiscpercent.BringToFront();
                            
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Accepts letters only, with the same trim-and-recheck. While the name or nc_type is
        /// empty, approval is disabled and nc_type is kept editable.
        /// </summary>
        private void nc_cust_name_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Regex.IsMatch(nc_cust_name.Text, "[^a-zA-Z]"))
                {
                    nc_cust_name.Text = nc_cust_name.Text.Remove(nc_cust_name.Text.Length - 1);
                }
                else
                {
                    if (nc_cust_name.Text == "" || nc_type.Text == "")
                    {
                        nc_approved_by.Enabled = false;
                        nc_type.Enabled = true;
                    }
                    else
                    {
                        nc_approved_by.Enabled = true;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The no-charge accept needs an approver to be selected.
        /// </summary>
        private void nc_approved_by_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (nc_approved_by.Text == "")
            {
                nc_accept.Enabled = false;
            }
            else
            {
                nc_accept.Enabled = true;
            }
        }

        /// <summary>
        /// Recomputes the split-payment balance when the cash amount changes. A non-digit trims the
        /// last character, and the trim re-raises this handler.
        /// </summary>
        private void multi_cash_TextChanged(object sender, EventArgs e)
        {


            try
            {
                if (String.IsNullOrEmpty(multi_cash.Text))
                {

                }
                if (Regex.IsMatch(multi_cash.Text, "[^0-9]"))
                {
                    multi_cash.Text = multi_cash.Text.Remove(multi_cash.Text.Length - 1);
                }

                else
                {
                    double total, balan, nc, card, paytm, tot, bill;
                    // All five boxes must parse as numbers, an empty payment box counting as 0. If
                    // any one is not numeric, nothing is recalculated and the balance keeps its
                    // last value.
                    if ((double.TryParse("0" + multi_cash.Text, out nc)) && (double.TryParse("0" + multi_card.Text, out card)) && (double.TryParse("0" + multi_paytm.Text, out paytm)) && (double.TryParse(multi_balance.Text, out balan)) && (double.TryParse(bill_amount.Text, out bill)))
                    {
                        // Cash above the bill is refused with a message, and the box is reset to
                        // "0", which runs this handler again. For example, with a bill of 500,
                        // cash 300 and card 200 give a balance of 0; accept is then enabled, and
                        // card and paytm are locked.
                        if (nc <= bill)
                        {
                            total = nc + card + paytm;
                            tot = bill - total;
                            multi_balance.Text = tot.ToString();

                            if (multi_balance.Text == "0")
                            {
                                multi_accept.Enabled = true;
                                if (tot == 0)
                                {
                                    multi_card.Enabled = false;
                                    multi_paytm.Enabled = false;
                                }
                            }
                            else
                            {
                                // An overpayment subtracts the cash instead of adding it, then
                                // resets cash to "0", and that reset recomputes the balance. For
                                // example, bill 500, card 300 and cash 250 give tot -50. The
                                // balance first shows 500 - (300 - 250) = 450, then becomes 200
                                // once cash reads 0.
                                if (tot <= 0)
                                {
                                    total = card + paytm - nc;
                                    tot = bill - total;
                                    multi_balance.Text = tot.ToString();
                                    multi_cash.Text = "0";
                                }

                                multi_accept.Enabled = false;
                                multi_card.Enabled = true;
                                multi_paytm.Enabled = true;


                            }
                        }
                        else
                        {
                            MessageBox.Show("Please enter valid amount");
                            multi_cash.Text = "0";
                        }
                    }
                }


            }
            catch
            {

            }


        }


        /// <summary>
        /// Card counterpart of multi_cash_TextChanged, with the same trimming and balance rule.
        /// </summary>
        private void multi_card_TextChanged(object sender, EventArgs e)
        {

            try
            {
                if (String.IsNullOrEmpty(multi_card.Text))
                {

                }
                if (Regex.IsMatch(multi_card.Text, "[^0-9]"))
                {
                    multi_card.Text = multi_card.Text.Remove(multi_card.Text.Length - 1);
                }

                else
                {
                    double total, balan, nc, card, paytm, tot, bill;
                    if ((double.TryParse("0" + multi_cash.Text, out nc)) && (double.TryParse("0" + multi_card.Text, out card)) && (double.TryParse("0" + multi_paytm.Text, out paytm)) && (double.TryParse(multi_balance.Text, out balan)) && (double.TryParse(bill_amount.Text, out bill)))
                    {
                        // Besides capping the card at the bill, this also requires a non-negative
                        // bill, which the cash handler does not check.
                        if (card <= bill && bill >= 0)
                        {
                            total = nc + card + paytm;
                            tot = bill - total;
                            multi_balance.Text = tot.ToString();

                            if (multi_balance.Text == "0")
                            {
                                multi_accept.Enabled = true;
                                if (tot == 0)
                                {
                                    multi_cash.Enabled = false;
                                    multi_paytm.Enabled = false;
                                }
                            }
                            else
                            {
                                // An overpayment by card is handled as for cash. For example, bill
                                // 500, cash 300 and card 250 first show 450, and then 200 once
                                // card is reset to "0".
                                if (tot <= 0)
                                {
                                    total = nc + paytm - card;
                                    tot = bill - total;
                                    multi_balance.Text = tot.ToString();
                                    multi_card.Text = "0";
                                }

                                multi_accept.Enabled = false;
                                multi_cash.Enabled = true;
                                multi_paytm.Enabled = true;


                            }
                        }
                        else
                        {
                            MessageBox.Show("Please enter valid amount");
                            multi_card.Text = "0";
                        }
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Paytm counterpart of the cash and card handlers. Accept is disabled before the
        /// overpayment branch rather than after it.
        /// </summary>
        private void multi_paytm_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(multi_paytm.Text))
                {

                }
                if (Regex.IsMatch(multi_paytm.Text, "[^0-9]"))
                {
                    multi_paytm.Text = multi_paytm.Text.Remove(multi_paytm.Text.Length - 1);
                }

                else
                {
                    double total, balan, nc, card, paytm, tot, bill;
                    if ((double.TryParse("0" + multi_cash.Text, out nc)) && (double.TryParse("0" + multi_card.Text, out card)) && (double.TryParse("0" + multi_paytm.Text, out paytm)) && (double.TryParse(multi_balance.Text, out balan)) && (double.TryParse(bill_amount.Text, out bill)))
                    {
                        if (paytm <= bill && bill >= 0)
                        {
                            total = nc + card + paytm;
                            tot = bill - total;
                            multi_balance.Text = tot.ToString();

                            if (multi_balance.Text == "0")
                            {
                                multi_accept.Enabled = true;
                                if (tot == 0)
                                {
                                    multi_cash.Enabled = false;
                                    multi_card.Enabled = false;
                                }
                            }
                            else
                            {
                                multi_accept.Enabled = false;
                                if (tot <= 0)
                                {
                                    total = nc + card - paytm;
                                    tot = bill - total;
                                    multi_balance.Text = tot.ToString();
                                    multi_paytm.Text = "0";
                                }

                                multi_cash.Enabled = true;
                                multi_card.Enabled = true;


                            }
                        }
                        else
                        {
                            MessageBox.Show("Please enter valid amount");
                            multi_paytm.Text = "0";
                        }
                    }
                }
            }
            catch
            {

            }


        }

        /// <summary>
        /// Both branches enable accept and cancel, so any change of the category combo, even to
        /// empty text, makes the discount acceptable.
        /// </summary>
        private void catdiscountcombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(catdiscountcombo.Text == "")
                {
                    disc_acceptbutton.Enabled = true;
                    discountcancelbutton.Enabled = true;
                }
                else
                {
                    disc_acceptbutton.Enabled = true;
                    discountcancelbutton.Enabled = true;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Paints a top-to-bottom gradient between two fixed colours. The brush and the filled
        /// rectangle use the form's ClientRectangle, not the header's own size, so the header shows
        /// the slice of a form-sized gradient that falls within its bounds.
        /// </summary>
        private void top_header_Paint(object sender, PaintEventArgs e)
        {
            using (LinearGradientBrush lg = new LinearGradientBrush(this.ClientRectangle,
            ColorTranslator.FromHtml("#f5f7fa"), ColorTranslator.FromHtml("#b8c6db"), 90F))
            {
                e.Graphics.FillRectangle(lg, this.ClientRectangle);
            }
        }

        private void button38_Click(object sender, EventArgs e)
        {
            

         

        }


        /// <summary>
        /// Appends Message as one line to a per-day log in a Logs folder under the application base
        /// directory, creating the folder when it is missing. The file name comes from today's
        /// short date in the current culture with '/' replaced by '_', so a date shown as d/m/y
        /// becomes d_m_y. Any I/O failure is swallowed, and the message is lost.
        /// </summary>
        public void WriteToFile(string Message)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + @"\Logs";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string filepath = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\ServiceLog_"
                    + DateTime.Now.Date.ToShortDateString().Replace('/', '_') + ".txt";
                if (!File.Exists(filepath))
                {
                    // Create a file to write to.   
                    using (StreamWriter sw = File.CreateText(filepath))
                    {
                        sw.WriteLine(Message);
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(filepath))
                    {
                        sw.WriteLine(Message);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the outlet settings from the first row of outlet_deatils into shared fields.
        /// Columns are copied by position: outId, branch, server_db, server_user, server_password
        /// and server_port go to global_outno, global_branch, server_db_name, server_user_name,
        /// server_db_password and server_db_host in that order. With no rows, or on any error, the
        /// fields keep their previous values.
        /// </summary>
        public void data_access()
        {
            try
            {

                using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    cn.Open();
                    String command = "select outId,branch,server_db,server_user,server_password,server_port from outlet_deatils";

                    using (SQLiteCommand com = new SQLiteCommand(command, cn))
                    {
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter da = new SQLiteDataAdapter(com);
                        da.Fill(dt);

                        if (dt.Rows.Count > 0)
                        {
                            global_outno = dt.Rows[0][0].ToString();
                            global_branch = dt.Rows[0][1].ToString();
                            server_db_name = dt.Rows[0][2].ToString();
                            server_user_name = dt.Rows[0][3].ToString();
                            server_db_password = dt.Rows[0][4].ToString();
                            server_db_host = dt.Rows[0][5].ToString();
                        }
                    }
                    cn.Close();
                }
            }
            catch
            {

            }
        }

        private void disc_given_to_Click(object sender, EventArgs e)
        {
            disckeyflag = 1;
        }

        private void multi_cash_MouseEnter(object sender, EventArgs e)
        {
           
        }

        private void tableLayoutPanel9_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
