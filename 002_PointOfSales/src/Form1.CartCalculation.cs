/*
 * Runs the cart side of the billing form. It prices each Cartdataview row, totals the rows into
 * the summary text boxes, turns payment and entry controls on or off according to what the rows
 * hold, clears the form for a new bill, and scrolls panel11. calculation writes per-row amounts
 * into grid cells 4 and 17 to 26, and finalcalculation reads those same cells, so the totals
 * reflect the latest calculation pass. The validation methods share flagSwiggy, mode_of_payment
 * and the enabled state of the same panels, so each later call overwrites what an earlier one set.
 * Every method swallows exceptions in empty catch blocks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PointOfSales
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Returns the form to an empty-bill state. Both payment radio groups are unchecked and
        /// re-enabled, and discount and no-charge fields are blanked. The bill and split-payment
        /// amounts read 0, and printbuttons is disabled. The whole body shares one empty catch, so
        /// an exception on any assignment leaves every field after it unchanged.
        /// </summary>
        public void data_fresh()
        {

            try
            {
                flagbtnswiggy = 0;
                foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    c.Checked = false;
                    c.Enabled = true;
                }
                foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                {
                    b.Checked = false;
                    b.Enabled = true;
                }

                // Only TextBox children of catspanel are reset to 0; any other control type in
                // that panel keeps its value.
                foreach (TextBox catstxtbox in catspanel.Controls.OfType<TextBox>())
                {
                    catstxtbox.Text = "0";
                }
                disc_given_by.Text = "";
                printbuttons.Enabled = false;
                disc_given_to.Text = "";
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                nc_cust_name.Text = "";
                nc_cust_phone.Text = "";
                nc_approved_by.Text = "";
                nc_type.Text = "";
                idtextBox.Text = "";
                nametextBox.Text = "";
                bill_amount.Text = "0";
                multi_cash.Text = "0";
                multi_card.Text = "0";
                multi_paytm.Text ="0";
                multi_balance.Text = "0";
                richTextBox1.Text="";
                multi_cash.Enabled=true;
                multi_card.Enabled = true;
                multi_paytm.Enabled = true;
                itemsearch.Text = "";
            }
            catch
            {

            }
        }
        // Advance Order Validation
        public void ADVANCE_CHECK()
        {

            // Walks every cart row and, for each one, sets the same panels, the discount button
            // and both radio groups, so the state left behind is the one the last row set.
            // printbuttons is the exception: the ADVANCE branch disables it and the other branch
            // never re-enables it, so one ADVANCE row anywhere keeps printing off. For example, an
            // ADVANCE row followed by any other row leaves panel11 enabled but printbuttons
            // disabled.
            try
            {
                int i;

                string catshortname;
                double amount;
                catshortname = "";
                for (i = 0; i < Cartdataview.Rows.Count; ++i)
                {

                    // Cell 1 must equal ADVANCE exactly, including case. A null cell throws here,
                    // and the empty catch ends the loop, leaving the controls as the earlier rows
                    // set them.
                    catshortname = Cartdataview.Rows[i].Cells[1].Value.ToString();

                    amount = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);

                    if (catshortname == "ADVANCE")
                    {
                        panel11.Enabled = false;
                        catdisplay.Enabled = false;
                        refreshbutton.Enabled = true;
                        printbuttons.Enabled = false;
                        // discountbutton changes only when tableLayoutPanel1 holds a control named
                        // button20. With flagSwiggy equal to 1 it stays usable even on an advance
                        // row; otherwise it is disabled.
                        if (flagSwiggy == 1)
                        {
                            // The foreach casts every control in tableLayoutPanel1 to Button, so
                            // that panel is expected to hold only buttons. Any other control type
                            // throws, and the empty catch ends the method.
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = false;
                                }
                            }
                        }

                        // Unchecking as well as disabling both radio groups means no payment mode
                        // stays selected while an advance row is being handled.
                        foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            c.Checked = false;
                            c.Enabled = false;
                        }
                        foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            b.Checked = false;
                            b.Enabled = false;
                        }
                    }
                    else
                    {
                        // For a non-advance row, the entry panels come back and the discount
                        // button is enabled whatever flagSwiggy holds; printbuttons is left as it
                        // was.
                        panel11.Enabled = true;
                        catdisplay.Enabled = true;

                        refreshbutton.Enabled = true;
                        if (flagSwiggy == 1)
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;

                                }
                            }
                        }
                        else
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;

                                }
                            }
                        }
                        foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            c.Checked = false;
                            c.Enabled = true;
                        }
                        foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            b.Checked = false;
                            b.Enabled = true;
                        }

                    }
                }
            }
            catch
            {

            }
        }
        public void basic_validation()
        {
            try
            {

                for (int i = 0; i < Cartdataview.Rows.Count; ++i)
                {
                    double amount = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);
                    double baseprice = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);
                    // The comparison with 0 is exact, so any non-zero price, however small, counts
                    // as set.
                    if (amount == Convert.ToDouble(0))
                    {
                        panel11.Enabled = false;
                        catdisplay.Enabled = false;


                        refreshbutton.Enabled = true;
                        printbuttons.Enabled = false;
                        // Same rule as in ADVANCE_CHECK: on a zero-price row the discount button
                        // stays enabled only when flagSwiggy is 1.
                        if (flagSwiggy == 1)
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = false;
                                }
                            }
                        }
                        foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            c.Checked = false;
                            c.Enabled = false;
                        }
                        foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            b.Checked = false;
                            b.Enabled = false;
                        }
                    }
                    else
                    {
                        panel11.Enabled = true;
                        catdisplay.Enabled = true;
                        refreshbutton.Enabled = true;
                        if (flagSwiggy == 1)
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            c.Checked = false;
                            c.Enabled = true;
                        }
                        foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            b.Checked = false;
                            b.Enabled = true;
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Checks quantities after discount_reset has run. A row with a non-zero quantity enables
        /// the payment area and preselects CASH; a row with a zero quantity locks it. Each row
        /// rewrites the same controls, so the last row sets the outer state. After that, the inner
        /// string test over all rows can lock the controls again, whatever the outer branch
        /// decided.
        /// </summary>
        public void qty_validation()
        {
            try
            {
                // discount_reset runs before any row is inspected, so every check below sees the
                // cart as that call leaves it.
                discount_reset();
                for (int i = 0; i < Cartdataview.Rows.Count; ++i)
                {
                    // Quantity is cell 3 and base price is cell 2. A null quantity converts to 0
                    // and takes the locking branch.
                    double qty = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value);
                    double baseprice = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);
                    if (qty == Convert.ToDouble(0))
                    {
                        // Unlike the other validations, this branch disables tableLayoutPanel4
                        // itself and not only its radio buttons.
                        tableLayoutPanel4.Enabled = false;
                        panel11.Enabled = false;
                        catdisplay.Enabled = false;


                        printbuttons.Enabled = false;

                        refreshbutton.Enabled = true;
                        // The zero-quantity cell becomes the current cell and opens for editing
                        // with its text selected, so a quantity can be typed straight away. With
                        // several zero rows, the last one ends up focused.
                        Cartdataview.CurrentCell = Cartdataview.Rows[i].Cells[3];
                        Cartdataview.CurrentCell.Selected = true;
                        Cartdataview.BeginEdit(true);
                        if (flagSwiggy == 1)
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = false;
                                }
                            }
                        }
                        foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            c.Checked = false;
                            c.Enabled = false;
                            // mode_of_payment and printbuttons are reset once per radio button,
                            // which gives the same result as doing it once. If the panel holds no
                            // radio buttons, mode_of_payment is not cleared here.
                            mode_of_payment = "";
                            printbuttons.Enabled = false;
                        }
                        foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            b.Checked = false;
                            b.Enabled = false;
                            mode_of_payment = "";
                            printbuttons.Enabled = false;
                        }

                        //checking Basic And Qty = 0 

                        foreach (DataGridViewRow item in Cartdataview.Rows)
                        {
                            // The inner scan compares cell text, not numbers. It locks the
                            // controls when a price is exactly "0", when the price is empty and
                            // the quantity is exactly "0", or when a quantity is empty. Text such
                            // as "0.00" does not match. A null cell throws and ends the method
                            // through the outer catch.
                            if (item.Cells[2].Value.ToString() == "0" || (item.Cells[2].Value.ToString() == "" && item.Cells[3].Value.ToString() == "0") || item.Cells[3].Value.ToString() == "")
                            {
                                panel11.Enabled = false;
                                catdisplay.Enabled = false;
                                printbuttons.Enabled = false;
                                foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                {
                                    c.Checked = false;
                                    c.Enabled = false;
                                    mode_of_payment = "";
                                    printbuttons.Enabled = false;
                                }
                                foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                {
                                    b.Checked = false;
                                    b.Enabled = false;
                                    mode_of_payment = "";
                                    printbuttons.Enabled = false;
                                }
                            }
                        }

                    }
                    else
                    {
                        // A non-zero quantity reopens tableLayoutPanel4 and the entry panels and
                        // enables the discount button whatever flagSwiggy holds.
                        tableLayoutPanel4.Enabled = true;
                        panel11.Enabled = true;
                        catdisplay.Enabled = true;
                        refreshbutton.Enabled = true;
                        if (flagSwiggy == 1)
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            foreach (Button btncontrolls in tableLayoutPanel1.Controls)
                            {
                                if (btncontrolls.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                        }
                        foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            // Only the radio button whose text is exactly CASH is touched. It
                            // becomes the checked default, sets mode_of_payment to CASH and allows
                            // printing. The other radios in tableLayoutPanel4 keep their current
                            // checked and enabled state.
                            if (c.Text == "CASH")
                            {
                                c.Checked = true;
                                c.Enabled = true;
                                mode_of_payment = "CASH";
                                printbuttons.Enabled = true;
                            }

                        }
                        foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            b.Checked = false;
                            b.Enabled = true;
                            mode_of_payment = "";
                            printbuttons.Enabled = false;
                        }

                        //checking Basic And Qty = 0 

                        foreach (DataGridViewRow item in Cartdataview.Rows)
                        {
                            // Same text-based recheck as in the zero branch. One row with a "0"
                            // price or an empty quantity still locks the panels, even when the
                            // current row's quantity is valid.
                            if (item.Cells[2].Value.ToString() == "0" || (item.Cells[2].Value.ToString() == "" && item.Cells[3].Value.ToString() == "0") || item.Cells[3].Value.ToString() == "")
                            {
                                panel11.Enabled = false;
                                catdisplay.Enabled = false;
                                printbuttons.Enabled = false;
                                foreach (RadioButton c in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                {
                                    c.Checked = false;
                                    c.Enabled = false;
                                    mode_of_payment = "";
                                    printbuttons.Enabled = false;
                                }
                                foreach (RadioButton b in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                {
                                    b.Checked = false;
                                    b.Enabled = false;
                                    mode_of_payment = "";
                                    printbuttons.Enabled = false;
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
        /// <summary>
        /// Computes the undiscounted and discounted figures for every cart row and writes them back
        /// into the row's cells. The values are stored as strings rounded to two decimals with
        /// Math.Round's default to-even midpoint rule. Each row has its own try, so a row that
        /// fails to parse keeps whatever its later cells held, and the loop moves on. Cell 7 is
        /// read as a tax percentage and cell 16 as the row's discount percentage.
        /// </summary>
        public void calculation()
        {
            // qty into basic = actual amount
            int i;
            double qty;
            double baseprice;
            double itemamount = 0.0;
            double taxpercent;
            double cgst;
            double sgst;
            double totalbasic;
            double totaltax;
            double totaltotalamount = 0.0;
            double tottalbasicpercent;
            double disc, disc_amount, disc_basic, disc_taxamount, disc_total, disc_sgst, disc_cgst;

            for (i = 0; i < Cartdataview.Rows.Count; i++)
            {
                try
                {
                    // A null quantity is not priced. The else branch writes 0 into cell 3, so
                    // later passes treat the row as zero quantity.
                    if (Cartdataview.Rows[i].Cells[3].Value != null)
                    {
                        qty = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value);

                        baseprice = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);
                        // Example: price 100 and quantity 2 put 200 into cell 4.
                        totalbasic = baseprice * qty;
                        Cartdataview.Rows[i].Cells[4].Value = Math.Round(totalbasic, 2).ToString();

                        disc= Convert.ToDouble(Cartdataview.Rows[i].Cells[28].Value);
                        // An empty or 0 cell 12 means the tax comes from the percentage in cell 7
                        // and is split evenly. Price 100, quantity 2 and 5 percent give a unit tax
                        // of 5, then cell 17 = 10, cells 18 and 19 = 5 each, and cell 20 = 210.
                        // Otherwise cell 8 is the per-unit tax, and cells 12 and 10 are the
                        // per-unit cgst and sgst, each multiplied by quantity.
                        if (Cartdataview.Rows[i].Cells[12].Value.ToString() == "" || Cartdataview.Rows[i].Cells[12].Value.ToString() == "0")
                        { taxpercent = baseprice * Convert.ToDouble(Cartdataview.Rows[i].Cells[7].Value) / 100; itemamount = taxpercent * qty; tottalbasicpercent = taxpercent / 2; totaltax = tottalbasicpercent * qty; cgst = taxpercent / 2; totaltax = cgst * qty; sgst = taxpercent / 2; totaltax = sgst * qty; totaltotalamount = totalbasic + itemamount; Cartdataview.Rows[i].Cells[17].Value = Math.Round(itemamount, 2).ToString(); Cartdataview.Rows[i].Cells[18].Value = Math.Round(totaltax, 2).ToString(); Cartdataview.Rows[i].Cells[19].Value = Math.Round(totaltax, 2).ToString(); Cartdataview.Rows[i].Cells[20].Value = Math.Round(totaltotalamount, 2).ToString(); }
                        else
                        { taxpercent = Convert.ToDouble(Cartdataview.Rows[i].Cells[8].Value); itemamount = taxpercent * qty; cgst = Convert.ToDouble(Cartdataview.Rows[i].Cells[12].Value); sgst = Convert.ToDouble(Cartdataview.Rows[i].Cells[10].Value); totaltotalamount = totalbasic + itemamount; Cartdataview.Rows[i].Cells[17].Value = Math.Round(itemamount, 2).ToString(); Cartdataview.Rows[i].Cells[18].Value = Math.Round(cgst * qty, 2).ToString(); Cartdataview.Rows[i].Cells[19].Value = Math.Round(sgst * qty, 2).ToString(); Cartdataview.Rows[i].Cells[20].Value = Math.Round(totaltotalamount, 2).ToString(); }
                        // The discounted figures are always rebuilt from the percentage already in
                        // cell 16 and the tax percentage in cell 7, even for rows whose
                        // undiscounted tax came from cell 8. Example: basic 200, 10 percent
                        // discount and 5 percent tax give discount 20, taxable 180, tax 9, 4.5 for
                        // each half and total 189 in cells 21 to 26.
                        double n_disc_p = Convert.ToDouble(Cartdataview.Rows[i].Cells[16].Value);
                        double n_tax = Convert.ToDouble(Cartdataview.Rows[i].Cells[7].Value);
                        disc_amount = ((totalbasic * n_disc_p) / 100);
                        disc_basic = (totalbasic - disc_amount);
                        disc_taxamount = ((disc_basic * n_tax) / 100);
                        disc_cgst = disc_taxamount / 2;
                        disc_sgst = disc_taxamount / 2;
                        disc_total = (disc_basic + disc_taxamount);
                        Cartdataview.Rows[i].Cells[21].Value = Math.Round(disc_amount, 2).ToString();
                        Cartdataview.Rows[i].Cells[22].Value = Math.Round(disc_basic, 2).ToString();
                        Cartdataview.Rows[i].Cells[23].Value = Math.Round(disc_taxamount, 2).ToString();
                        Cartdataview.Rows[i].Cells[24].Value = Math.Round(disc_cgst, 2).ToString();
                        Cartdataview.Rows[i].Cells[25].Value = Math.Round(disc_sgst, 2).ToString();
                        Cartdataview.Rows[i].Cells[26].Value = Math.Round(disc_total, 2).ToString();
                        // With flagdiscount set, the category or flat combo-box percentage
                        // replaces cell 16, and cells 21 to 26 are recomputed with the same
                        // formulas. Without it, the figures built from the existing cell 16 stand.
                        if (flagdiscount == 1)
                        {
                            if (catdiscflag == 1)
                            {
                                // The category discount only touches rows that already carry a
                                // percentage of at least 1. Rows holding 0 or a fraction below 1
                                // keep their existing values.
                                if (n_disc_p >= 1)
                                {

                                    Cartdataview.Rows[i].Cells[16].Value = categorywisecomBox.Text;
                                    disc = (Convert.ToDouble(Cartdataview.Rows[i].Cells[16].Value));
                                    if (disc != 0)
                                    {
                                        n_tax = Convert.ToDouble(Cartdataview.Rows[i].Cells[7].Value);
                                        disc_amount = ((totalbasic * disc) / 100);
                                        disc_basic = (totalbasic - disc_amount);
                                        disc_taxamount = ((disc_basic * n_tax) / 100);
                                        disc_cgst = disc_taxamount / 2;
                                        disc_sgst = disc_taxamount / 2;
                                        disc_total = (disc_basic + disc_taxamount);
                                        Cartdataview.Rows[i].Cells[21].Value = Math.Round(disc_amount, 2).ToString();
                                        // Cell 16 is rewritten from the parsed number, so combo
                                        // text such as 10.0 is stored as 10.
                                        Cartdataview.Rows[i].Cells[16].Value = disc.ToString();
                                        Cartdataview.Rows[i].Cells[22].Value = Math.Round(disc_basic, 2).ToString();
                                        Cartdataview.Rows[i].Cells[23].Value = Math.Round(disc_taxamount, 2).ToString();
                                        Cartdataview.Rows[i].Cells[24].Value = Math.Round(disc_cgst, 2).ToString();
                                        Cartdataview.Rows[i].Cells[25].Value = Math.Round(disc_sgst, 2).ToString();
                                        Cartdataview.Rows[i].Cells[26].Value = Math.Round(disc_total, 2).ToString();
                                    }
                                }

                            }
                            else
                            {
                                if (flatdiscflag == 1 && comboBoxdiscpercent.Text != "")
                                {
                                    // The flat percentage replaces cell 16 on every row, whatever
                                    // that cell held before. An empty box leaves the rows as they are.
                                    Cartdataview.Rows[i].Cells[16].Value = comboBoxdiscpercent.Text;
                                    disc = (Convert.ToDouble(Cartdataview.Rows[i].Cells[16].Value));
                                    if (comboBoxdiscpercent.Text != "")
                                    {
                                        n_tax = Convert.ToDouble(Cartdataview.Rows[i].Cells[7].Value);
                                        disc_amount = ((totalbasic * disc) / 100);
                                        disc_basic = (totalbasic - disc_amount);
                                        disc_taxamount = ((disc_basic * n_tax) / 100);
                                        disc_cgst = disc_taxamount / 2;
                                        disc_sgst = disc_taxamount / 2;
                                        disc_total = (disc_basic + disc_taxamount);
                                        Cartdataview.Rows[i].Cells[21].Value = Math.Round(disc_amount, 2).ToString();
                                        Cartdataview.Rows[i].Cells[16].Value = disc.ToString();
                                        Cartdataview.Rows[i].Cells[22].Value = Math.Round(disc_basic, 2).ToString();
                                        Cartdataview.Rows[i].Cells[23].Value = Math.Round(disc_taxamount, 2).ToString();
                                        Cartdataview.Rows[i].Cells[24].Value = Math.Round(disc_cgst, 2).ToString();
                                        Cartdataview.Rows[i].Cells[25].Value = Math.Round(disc_sgst, 2).ToString();
                                        Cartdataview.Rows[i].Cells[26].Value = Math.Round(disc_total, 2).ToString();
                                    }
                                }

                            }
                        }

                    }
                    else
                    {
                        Cartdataview.Rows[i].Cells[3].Value = 0;
                    }
                }

                catch
                {

                }
            }
        }
        /// <summary>
        /// Sums the per-row cells written by calculation into the summary text boxes, so
        /// calculation must have filled cells 4 and 17 to 26 first. Every box is rewritten on each
        /// row, which makes the last iteration's values the full totals. With an empty cart the
        /// loop never runs, and the boxes keep their previous text. A row that fails to parse
        /// partway has already added its earlier columns and skips only the later ones.
        /// </summary>
        public void finalcalculation()
        {
            int i;
            double totalbasicsum = 0.0;
            double totaltax = 0.0;
            double totaltotalamount = 0.0;
            double sumqtyy = 0.0;
            double cgst_amt = 0.0;
            double sgst_amt = 0.0;
            double discamount = 0.0;
            double disctaxableamt = 0.0;
            double disctaxtotal = 0.0;
            double disccgst = 0.0;
            double discsgst = 0.0;
            double discsalesamt = 0.0;
            for (i = 0; i < Cartdataview.Rows.Count; i++)
            {
                try
                {
                    //calculation for sum quantity
                    sumqtyy += Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value);
                    sumqty.Text = Math.Round(sumqtyy, 2).ToString();
                    //calculation for total taxable amount
                    totalbasicsum += Convert.ToDouble(Cartdataview.Rows[i].Cells[4].Value);
                    total_basic_sum.Text = Math.Round(totalbasicsum, 2).ToString();
                    // sumbasic, sumtax and sumtaotatal are assigned several times per row; only
                    // the assignment in the flagdiscount choice at the end of the row remains
                    // visible.
                    sumbasic.Text = Math.Round(totalbasicsum, 2).ToString();

                    //calculation for total tax amount
                    totaltax += Convert.ToDouble(Cartdataview.Rows[i].Cells[17].Value);
                    total_tax_amount.Text = Math.Round(totaltax, 2).ToString();
                    sumtax.Text = Math.Round(totaltax, 2).ToString();

                    //calculation for total cgst amount
                    cgst_amt += Convert.ToDouble(Cartdataview.Rows[i].Cells[18].Value);
                    total_cgst_amount.Text = Math.Round(cgst_amt, 2).ToString();
                    //calculation for total sgst amount
                    sgst_amt += Convert.ToDouble(Cartdataview.Rows[i].Cells[19].Value);
                    total_sgst_amount.Text = Math.Round(sgst_amt, 2).ToString();

                    //calculation for total sales amount without discount
                    totaltotalamount += Convert.ToDouble(Cartdataview.Rows[i].Cells[20].Value);
                    // Sales totals are rounded to a whole amount with midpoints going away from
                    // zero, so 188.5 shows as 189. The two-decimal totals use the default to-even
                    // rule instead.
                    total_sales_amount_nodiscount.Text = Math.Round(totaltotalamount, 0, MidpointRounding.AwayFromZero).ToString();
                    sumtaotatal.Text = Math.Round(totaltotalamount, 0, MidpointRounding.AwayFromZero).ToString();

                    //calculation for total discount amount
                    discamount += Convert.ToDouble(Cartdataview.Rows[i].Cells[21].Value);
                    total_discount_amount.Text = Math.Round(discamount, 2).ToString();

                    //calculation for total discount basic amount
                    disctaxableamt += Convert.ToDouble(Cartdataview.Rows[i].Cells[22].Value);
                    total_discount_taxable_amount.Text = Math.Round(disctaxableamt, 2).ToString();
                    sumbasic.Text = Math.Round(disctaxableamt, 2).ToString();
                    //calculation for total tax  amount
                    disctaxtotal += Convert.ToDouble(Cartdataview.Rows[i].Cells[23].Value);
                    total_discount_tax_amount.Text = Math.Round(disctaxtotal, 2).ToString();
                    sumtax.Text = Math.Round(disctaxtotal, 2).ToString();
                    //calculation for total CGST amount
                    disccgst += Convert.ToDouble(Cartdataview.Rows[i].Cells[24].Value);
                    total_discount_cgst_amount.Text = Math.Round(disccgst, 2).ToString();
                    //calculation for total SGST amount
                    discsgst += Convert.ToDouble(Cartdataview.Rows[i].Cells[25].Value);
                    total_discount_sgst_amount.Text = Math.Round(discsgst, 2).ToString();
                    //calculation for total Discountsales amount
                    discsalesamt += Convert.ToDouble(Cartdataview.Rows[i].Cells[26].Value);
                    total_discount_sales_amount.Text = Math.Round(discsalesamt, 0, MidpointRounding.AwayFromZero).ToString();
                    sumtaotatal.Text = Math.Round(discsalesamt, 0, MidpointRounding.AwayFromZero).ToString();
                    //checkthe whether discount given 
                    if (flagdiscount == 1)
                    {
                        sumbasic.Text = Convert.ToString(0);
                        sumtax.Text = Convert.ToString(0);
                        sumtaotatal.Text = Convert.ToString(0);
                        sumbasic.Text = total_discount_taxable_amount.Text;
                        sumtax.Text = total_discount_tax_amount.Text;
                        sumtaotatal.Text = total_discount_sales_amount.Text;

                    }
                    else
                    {
                        sumbasic.Text = Convert.ToString(0);
                        sumtax.Text = Convert.ToString(0);
                        sumtaotatal.Text = Convert.ToString(0);
                        sumbasic.Text = total_basic_sum.Text;
                        sumtax.Text = total_tax_amount.Text;
                        sumtaotatal.Text = total_sales_amount_nodiscount.Text;
                    }
                }
                catch
                {

                }
            }

        }
        /// <summary>
        /// Moves panel11's vertical scroll 100 pixels further. AutoScrollPosition is read back as
        /// negative offsets but set with positive ones, so negating p.Y gives the current offset.
        /// Scrolled 200 pixels, p.Y is -200 and the new vertical offset is 300.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            try
            {
                Point p = panel11.AutoScrollPosition;
                Point newXY = new Point(p.Y, -p.Y + 100);
                panel11.AutoScrollPosition = newXY;
            }
            catch
            {

            }

        }
        /// <summary>
        /// Counterpart of button23_Click: the vertical offset drops by 100 pixels, so an offset of
        /// 200 becomes 100.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            try
            {
                Point p = panel11.AutoScrollPosition;
                Point newXY = new Point(p.Y, -p.Y - 100);
                panel11.AutoScrollPosition = newXY;
            }
            catch
            {

            }

        }
    }
}
