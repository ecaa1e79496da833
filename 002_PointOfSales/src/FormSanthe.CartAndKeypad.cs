/*
 * Prices a sales cart held in the Cartdataview grid, keeps its totals and payment controls in
 * step, and drives an on-screen keypad for the item search box. An edit to a cell runs
 * santhevalidation, then calculation, then finalcalculation. santhevalidation opens or closes the
 * PAID BISCUITS and FREE BISCUITS category buttons and the payment radio panel from the paid and
 * free quantities. calculation writes per-row amounts into fixed column positions, and
 * finalcalculation sums those columns into the total labels. Deleting a row through column 5 runs
 * the same three steps. The MULTI split payment and the NC panel each check their own inputs and
 * enable printbuttons once complete, and both read sumtaotatal, which finalcalculation fills; on
 * load the form hides its tab headers and fills two discount lists from the local SQLite database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using Advance_Credit_Order;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Configuration;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using System.Diagnostics.Eventing.Reader;
using System.Text.RegularExpressions;
namespace PointOfSales
{
    public partial class FormSanthe : Form
    {
        #region methods
        /// <summary>
        /// Recomputes every cart row in place from its unit values and its quantity in cell 3.
        /// finalcalculation reads cells 3, 4, 17, 18, 19 and 20, which this writes, so this must
        /// run first. Each result is rounded to two places and stored as a string; Math.Round with
        /// a digit count rounds halves to even by default.
        /// </summary>
        public void calculation()
        {
            #region variabledeclarations
            double quty;
            double original_price;
            double free_rate;
            double free_rate_total;
            double biscuitrate;
            double biscuitrate_total;
            double singlenoofrows_mrp_total=0;
            double originlsingle_row_mrp;
            double free_tax_total=0;
            double free_cgst_single_total=0;
            double free_sgst_single_total = 0;
            double single_row_mrp_total=0;
            double original_tax;
            double sub_totals;
            double new_rate;
            double tax_rate;
            double cgst1;
            double cgst_single_total=0;
            original_tax=0;
            #endregion
            // Each row has its own try, so a row whose cells fail to convert keeps the values
            // written before the failure, and the loop goes on with the next row.
            for (int i=0; i < Cartdataview.Rows.Count; i++)
            {
                try
                {
                    // A row with no quantity is not priced. Its quantity is set to 0 instead, and
                    // the next call prices it as zero.
                    if(Cartdataview.Rows[i].Cells[3].Value!= null)
                    {
                        quty = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value);
                    original_price = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);
                    // Unit price times quantity becomes the line amount in cell 4, e.g. 50 × 2
                    // gives "100".
                    original_price = original_price * quty;
                        Cartdataview.Rows[i].Cells[4].Value = (Math.Round(original_price, 2)).ToString();
                        tax_rate = Convert.ToDouble(Cartdataview.Rows[i].Cells[28].Value);
                        free_rate = Convert.ToDouble(Cartdataview.Rows[i].Cells[8].Value);
                    free_rate_total = free_rate * quty;
                    biscuitrate = Convert.ToDouble(Cartdataview.Rows[i].Cells[12].Value);
                    biscuitrate_total = biscuitrate * quty;
                    originlsingle_row_mrp = Convert.ToDouble(Cartdataview.Rows[i].Cells[10].Value);
                    singlenoofrows_mrp_total = originlsingle_row_mrp * quty;
                    // Cell 20 is the line amount plus the cell-8 total. finalcalculation sums it
                    // as the sale amount for rows not marked "free".
                    sub_totals = original_price + free_rate_total;
                    Cartdataview.Rows[i].Cells[17].Value = (Math.Round(free_rate_total, 2)).ToString();
                    Cartdataview.Rows[i].Cells[18].Value = (Math.Round(biscuitrate_total, 2)).ToString();
                    Cartdataview.Rows[i].Cells[19].Value = (Math.Round(singlenoofrows_mrp_total, 2)).ToString();
                    Cartdataview.Rows[i].Cells[20].Value = (Math.Round(sub_totals, 2)).ToString();

                    new_rate = Convert.ToDouble(Cartdataview.Rows[i].Cells[16].Value);
                    cgst1 = Convert.ToDouble(Cartdataview.Rows[i].Cells[7].Value);
                    // Cell 16 is a percentage taken out of the line amount, stored in cell 21, and
                    // the remainder goes to cell 22. Worked through: a line of 100 with cell 16 at
                    // 18 gives 18 in cell 21 and 82 in cell 22.
                    original_tax = (original_price * new_rate) / 100;
                    free_tax_total = (original_price - original_tax);
                    // Cell 7 is a percentage added on top of the cell-22 amount and stored in cell
                    // 23. It is then split in equal halves into cells 24 and 25, and cell 26 is
                    // the cell-22 amount plus the addition. With 82 and cell 7 at 5: cell 23 is
                    // 4.1, cells 24 and 25 are 2.05 each, and cell 26 is 86.1.
                    free_cgst_single_total =(free_tax_total * cgst1) / 100;
                    free_sgst_single_total = free_cgst_single_total / 2;
                    cgst_single_total = free_cgst_single_total / 2;
                    single_row_mrp_total = free_tax_total + free_cgst_single_total;
                        Cartdataview.Rows[i].Cells[21].Value = (Math.Round(original_tax, 2)).ToString();
                        Cartdataview.Rows[i].Cells[22].Value = (Math.Round(free_tax_total, 2)).ToString();
                        Cartdataview.Rows[i].Cells[23].Value = (Math.Round(free_cgst_single_total, 2)).ToString();
                        Cartdataview.Rows[i].Cells[24].Value = (Math.Round(free_sgst_single_total, 2)).ToString();
                        Cartdataview.Rows[i].Cells[25].Value = (Math.Round(cgst_single_total, 2)).ToString();
                        Cartdataview.Rows[i].Cells[26].Value = (Math.Round(single_row_mrp_total, 2)).ToString();
                }
                    else
                    {
                        Cartdataview.Rows[i].Cells[3].Value = 0;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Sums the per-row columns that calculation wrote into the total labels, so it must run
        /// after calculation. Every sum is rebuilt from zero on each call, and the labels are
        /// rewritten after each row that converts, showing the running total so far.
        /// </summary>
        public void finalcalculation()
        {
            int l;
            double total_tax_amounts = 0;
            double total_taxable_amounts = 0;
            double total_cgst_amounts = 0;
            double total_sgst_amounts = 0;
            double sales_amounts = 0;
            double total_qantity = 0;

            // An empty cart, or one of free rows alone, totals 0.
            sumqty.Text = total_basic_sum.Text = sumbasic.Text = total_tax_amount.Text = sumtax.Text = "0";
            total_cgst_amount.Text = total_sgst_amount.Text = total_sales_amount_nodiscount.Text = sumtaotatal.Text = "0";
            // Each row has its own try. If a conversion fails partway, the amounts already added
            // for that row stay in the sums, and its remaining amounts are skipped.
            for (l=0; l < Cartdataview.Rows.Count; l++)
            {
                try
                {
                    // Quantity, cell 4, cell 17, cell 18 and cell 19 are summed into sumqty,
                    // total_basic_sum and sumbasic, total_tax_amount and sumtax,
                    // total_cgst_amount, and total_sgst_amount, each rounded to two places.
                    total_qantity = total_qantity + Convert.ToDouble(Cartdataview.Rows[l].Cells[3].Value);
                    sumqty.Text = (Math.Round(total_qantity, 2)).ToString();
                    total_taxable_amounts = total_taxable_amounts + Convert.ToDouble(Cartdataview.Rows[l].Cells[4].Value);
                    total_basic_sum.Text = (Math.Round(total_taxable_amounts, 2)).ToString();
                    sumbasic.Text= (Math.Round(total_taxable_amounts, 2)).ToString();
                    total_tax_amounts = total_tax_amounts + Convert.ToDouble(Cartdataview.Rows[l].Cells[17].Value);
                    total_tax_amount.Text =(Math.Round( total_tax_amounts,2)).ToString();
                    sumtax.Text= (Math.Round(total_tax_amounts, 2)).ToString();
                    total_cgst_amounts = total_cgst_amounts + Convert.ToDouble(Cartdataview.Rows[l].Cells[18].Value);
                    total_cgst_amount.Text = (Math.Round(total_cgst_amounts, 2)).ToString();
                    total_sgst_amounts = total_sgst_amounts + Convert.ToDouble(Cartdataview.Rows[l].Cells[19].Value);
                    total_sgst_amount.Text = (Math.Round(total_sgst_amounts, 2)).ToString();
                    // Only rows whose cell 32 is not exactly "free" add cell 20 to the sale total,
                    // and a null cell 32 makes ToString throw, so the catch skips that row's sale
                    // amount. The sale total is rounded to a whole number with halves to even,
                    // e.g. 134.5 shows as "134" and 135.5 as "136".
                    if (Cartdataview.Rows[l].Cells[32].Value.ToString() != "free")
                    {
                        sales_amounts = sales_amounts + Convert.ToDouble(Cartdataview.Rows[l].Cells[20].Value);
                    total_sales_amount_nodiscount.Text = Math.Round(sales_amounts).ToString();
                    
                    sumtaotatal.Text =Math.Round(sales_amounts).ToString();
                    }
                    // The sum labels end as copies of the total labels. sumtaotatal takes the
                    // value of total_sales_amount_nodiscount, which stays "0" until a row not
                    // marked "free" is counted. The payment handlers below compare sumtaotatal
                    // with "0".
                    sumbasic.Text = "0";
                    sumtax.Text = "0";
                    sumtaotatal.Text = "0";
                    sumbasic.Text = total_basic_sum.Text;
                    sumtax.Text= total_tax_amount.Text;
                    sumtaotatal.Text = total_sales_amount_nodiscount.Text;
                }
                catch { }
            }
        }
        private void richTextBox1_Click(object sender, EventArgs e)
        {

        }
        private void kepadtablepanel_Click(object sender, EventArgs e)
        {

        }
            /// <summary>
            /// Digit key: a lone "0" in itemsearch is replaced by the digit, and anything else gets
            /// the digit appended, e.g. "0" becomes "1" and "12" becomes "121". The keys that
            /// follow use the same rule with their own character.
            /// </summary>
            private void button1_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "1";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "1";
                }

            }
            private void button2_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "2";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "2";
                }
            }
            private void button3_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "3";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "3";
                }
            }
            private void button4_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "4";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "4";
                }
            }
            private void button5_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "5";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "5";
                }
            }
            private void button6_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "6";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "6";
                }
            }
            private void button7_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "7";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "7";
                }
            }
            private void button8_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "8";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "8";
                }
            }
            private void button9_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "9";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "9";
                }
            }
            /// <summary>
            /// For the 0 key the replacement is "0" itself, so pressing it on a lone "0" changes
            /// nothing.
            /// </summary>
            private void button11_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = "0";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + "0";
                }
            }
            /// <summary>
            /// The ".", "," and space keys also replace a lone "0", so "0" followed by "." gives
            /// "." rather than "0.".
            /// </summary>
            private void button13_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = ".";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + ".";
                }
            }
            private void button14_Click(object sender, EventArgs e)
            {
                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = ",";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + ",";
                }
            }
            private void button15_Click(object sender, EventArgs e)
            {

                if (itemsearch.Text == "0" && itemsearch.Text != null)
                {
                    itemsearch.Text = " ";
                }
                else
                {
                    itemsearch.Text = itemsearch.Text + " ";
                }
            }
          
            /// <summary>
            /// Backspace key: drops the last character and turns a single remaining character into
            /// "0", so this key never empties the box. An already empty box is left empty.
            /// </summary>
            private void button10_Click(object sender, EventArgs e)
            {
                try
                {
                    if (itemsearch.Text != string.Empty)
                    {
                        int i = itemsearch.Text.Length;


                        if (i != 1)
                        {
                            itemsearch.Text = itemsearch.Text.Remove(i - 1);
                        }
                        else
                        {
                            itemsearch.Text = (0).ToString();
                        }
                    }
                }
                catch { }
            }
            /// <summary>
            /// Swaps the selected row with the row below it, one column at a time.
            /// Cartdataview[column, row] takes the column first, so rowIndex here counts columns.
            /// With no row selected, or the last row selected, the first read of the missing row
            /// throws before any cell is written, and the catch leaves the grid unchanged.
            /// </summary>
            private void button25_Click(object sender, EventArgs e)
            {
                try
                {
                    for (Int32 rowIndex = 0; rowIndex < Cartdataview.Columns.Count; rowIndex++)
                    {
                        var lastCellValue = Cartdataview[rowIndex, Cartdataview.SelectedRows[0].Index].Value;
                        Cartdataview[rowIndex, Cartdataview.SelectedRows[0].Index].Value = Cartdataview[rowIndex, Cartdataview.SelectedRows[0].Index + 1].Value;
                        Cartdataview[rowIndex, Cartdataview.SelectedRows[0].Index + 1].Value = lastCellValue;
                    }
                }
                catch { }
            }
            /// <summary>
            /// Moves the row of the first selected cell up one place by removing it and inserting
            /// it again at the index above. It then reselects the same column, so repeated presses
            /// keep moving the row. The top row returns at once, and with nothing selected
            /// SelectedCells[0] throws and the catch ignores the press.
            /// </summary>
            private void button26_Click(object sender, EventArgs e)
            {
                try
                {
                    var dgv = Cartdataview;
                    int totalRows = dgv.Rows.Count;
                    var rowIdx = dgv.SelectedCells[0].OwningRow.Index;
                    if (rowIdx == 0) return;
                    var colIdx = dgv.SelectedCells[0].OwningColumn.Index;
                    var selectedRow = dgv.Rows[rowIdx];  // DataGridViewRow type
                    dgv.Rows.Remove(selectedRow);
                    dgv.Rows.Insert(rowIdx - 1, selectedRow);
                    dgv.ClearSelection();
                    dgv.Rows[rowIdx - 1].Cells[colIdx].Selected = true;
                }
                catch { }
            }
            /// <summary>
            /// AutoScrollPosition reads back negative offsets but is set with positive ones. So
            /// -At_point.Y is the current vertical offset, and adding 100 scrolls panel10 down,
            /// e.g. from 200 to 300.
            /// </summary>
            private void button23_Click(object sender, EventArgs e)
            {
                try
                {
                Point At_point = panel10.AutoScrollPosition;
                Point new_point = new Point(At_point.Y, (-At_point.Y + 100));
                panel10.AutoScrollPosition = new_point;
                }
                catch { }
            }
            /// <summary>
            /// Same conversion as button23, but 100 is taken off the offset so the panel scrolls
            /// up, e.g. from 300 to 200.
            /// </summary>
            private void button24_Click(object sender, EventArgs e)
            {
                try
                {
                    Point At_point = panel10.AutoScrollPosition;
                    Point new_point = new Point(At_point.Y, -At_point.Y - 100);
                panel10.AutoScrollPosition = new_point;
            }
            catch { }
        }
        /// <summary>
        /// Disables the form to block further input, closes it and exits the application, then
        /// kills every process named "PointOfSales". If enumerating or killing fails,
        /// Application.Exit is called again.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                this.Close();
                Application.Exit();
                try
                {
                    foreach (Process proc in Process.GetProcessesByName("PointOfSales"))
                    {
                        proc.Kill();
                    }
                }
                catch
                {
                    Application.Exit();
                }
            }
            catch
            {

            }
        }
        #endregion
        #region winform events
        private void Cartdataview_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clicking content in column 5 deletes the current cell's row, then reruns the three
        /// recalculations by hand. Removing a row changes no cell value, so it does not reach
        /// Cartdataview_CellValueChanged.
        /// </summary>
        private void Cartdataview_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowIndex = Cartdataview.CurrentCell.RowIndex;
                int ind = Cartdataview.CurrentRow.Index;
                if (e.ColumnIndex == 5)
                {
                    try
                    {
                        Cartdataview.Rows.RemoveAt(rowIndex);
                        Cartdataview.Refresh();
                        calculation();
                        finalcalculation();
                        santhevalidation();
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows the cart picture while the grid has no rows, drawn centred on a white background
        /// with column headers hidden. For example, a 128×128 image in a 600×400 grid lands at
        /// (236, 136). Once a row exists the background turns WhiteSmoke and the headers return;
        /// cart_img is loaded in FormSanthe_Load.
        /// </summary>
        private void Cartdataview_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            Cartdataview.SuspendLayout();
            if (Cartdataview.Rows.Count <= 0)
            {
                e.Graphics.DrawImageUnscaled(cart_img,
                    new Point((Cartdataview.Width / 2) - cart_img.Width / 2, (Cartdataview.Height / 2) - cart_img.Height / 2));
                Cartdataview.BackgroundColor = System.Drawing.Color.White;
                Cartdataview.ColumnHeadersVisible = false;
            }
            else
            {
                Cartdataview.BackgroundColor = System.Drawing.Color.WhiteSmoke;
                Cartdataview.ColumnHeadersVisible = true;
            }
            Cartdataview.ResumeLayout();
        }
        /// <summary>
        /// Validation reads only quantity and type, which calculation() does not rewrite, so
        /// running it before the totals does not change its result.
        /// Mono raises CellValueChanged for every write, even of an equal value, so the cells that
        /// calculation itself writes are not recomputed again while it runs; it also raises it for
        /// each cell while Rows.Add fills a new row, so a row without its type yet waits.
        /// </summary>
        private bool in_calculation;
        /// <summary>
        /// santhevalidation reaches cells by column name ("type", "quantity"), while calculation
        /// and finalcalculation use positions. Renaming or reordering grid columns therefore
        /// affects these steps differently.
        /// </summary>
        private void Cartdataview_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (in_calculation || Cartdataview.Rows[e.RowIndex].Cells["type"].Value == null) return;
            in_calculation = true;
            santhevalidation();
            calculation();
            finalcalculation();
            in_calculation = false;
        }
        /// <summary>
        /// Opens and closes the PAID BISCUITS and FREE BISCUITS buttons in catdisplay, and the
        /// payment panel tableLayoutPanel4 that holds the MULTI and NC radio buttons. It weighs the
        /// free quantity against half the paid quantity. Buttons are found by their Text, so a
        /// button with other text is left out of this logic.
        /// </summary>
        public void santhevalidation()
        {
            int p = 0;
            int f = 0;
            int total = 0;
            // An empty cart opens paid, closes free and locks payment. The zero-total branch
            // further down then repeats the same result.
            if (Cartdataview.Rows.Count==0)
            {
                
                    foreach (Control c in catdisplay.Controls)
                    {
                    if (c.Text == "PAID BISCUITS")
                    {
                        c.Enabled = true;
                        Form1.clear_product_buttons(panel10);
                    }
            }
            foreach (Control c in catdisplay.Controls)
            {
                if (c.Text == "FREE BISCUITS")
                {
                    c.Enabled = false;
                    Form1.clear_product_buttons(panel10);
                }
            }
        tableLayoutPanel4.Enabled = false;
            }
            foreach (DataGridViewRow Item in Cartdataview.Rows)
            {
                // Convert.ToInt32 turns a null quantity into 0 and rounds a fractional double to
                // even. A string such as "2.5" cannot be converted and throws.
                total += Convert.ToInt32(Item.Cells["quantity"].Value);

            }
            if (total != 0)
            {
                
                foreach (DataGridViewRow Item in Cartdataview.Rows)
                {
                    // Type is compared without regard to case, so "paid" and "Paid" both count.
                    // Rows of any other type add to total but to neither p nor f.
                    if (Item.Cells["type"].Value.ToString().ToUpper() == "PAID")
                    {
                        p += Convert.ToInt32(Item.Cells["quantity"].Value);
                    }
                    else if (Item.Cells["type"].Value.ToString().ToUpper() == "FREE")
                    {
                        f += Convert.ToInt32(Item.Cells["quantity"].Value);

                    }
                }
                // desiredQty is half the paid quantity with any odd unit dropped, and mode is that
                // odd unit.
                int mode;
                int desiredQty;
                mode = p % 2;
                desiredQty = p / 2;
                // Even paid quantity with fewer free than half, e.g. 4 paid and 1 free: free opens
                // and paid closes until free catches up, and payment stays locked.
                if (p % 2 == 0 && f<desiredQty&& mode==0)
                {
                    
                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "FREE BISCUITS")
                        {
                            c.Enabled = true;
                            Form1.clear_product_buttons(panel10);
                        }
                    }
                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "PAID BISCUITS")
                        {
                            c.Enabled = false;
                            Form1.clear_product_buttons(panel10);
                        }
                    }
                    tableLayoutPanel4.Enabled = false;
                }
                else if (p % 2 == 0 && f == desiredQty && mode == 0)
                {
                    
                    // Even paid quantity with exactly half free, e.g. 4 paid and 2 free: paid
                    // opens and free closes. This is the only place in the method that unlocks
                    // payment, and it also applies when p and f are both 0 but other types have
                    // quantity.
                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "PAID BISCUITS")
                        {
                            c.Enabled = true;
                            Form1.clear_product_buttons(panel10);
                        }
                    }

                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "FREE BISCUITS")
                        {
                            c.Enabled = false;
                            Form1.clear_product_buttons(panel10);
                        }
                    }
                    tableLayoutPanel4.Enabled = true;
                }
                else if (p % 2 != 0 && f == desiredQty&& mode!=0)
                {
                    // Odd paid quantity with free equal to the rounded-down half, e.g. 5 paid and
                    // 2 free: paid opens, free closes and payment stays locked. Unlike the
                    // branches above, this one and the next call no clear_product_buttons.
                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "PAID BISCUITS")
                        {
                            c.Enabled = true;
                            
                        }
                    }

                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "FREE BISCUITS")
                        {
                            c.Enabled = false;
                            
                        }
                    }
                    tableLayoutPanel4.Enabled = false;
                }
                else if (p % 2 == 0 && f > desiredQty && mode == 0)
                {
                    // Even paid quantity with more free than half, e.g. 2 paid and 2 free, or free
                    // rows alone: paid opens, free closes and payment is locked. An odd paid
                    // quantity whose free count differs from its rounded-down half, e.g. 3 paid
                    // and 0 free, matches no branch and leaves every control as it was.
                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "PAID BISCUITS")
                        {
                            c.Enabled = true;

                        }
                    }

                    foreach (Control c in catdisplay.Controls)
                    {
                        if (c.Text == "FREE BISCUITS")
                        {
                            c.Enabled = false;

                        }
                    }
                    tableLayoutPanel4.Enabled = false;
                }
            }
            else
            {
                // Rows that are present but all have quantity 0 behave like an empty cart.
                foreach (Control c in catdisplay.Controls)
                {
                    if (c.Text == "PAID BISCUITS")
                    {
                        c.Enabled = true;
                        Form1.clear_product_buttons(panel10);
                    }
                }
                foreach (Control c in catdisplay.Controls)
                {
                    if (c.Text == "FREE BISCUITS")
                    {
                        c.Enabled = false;
                        Form1.clear_product_buttons(panel10);
                    }
                }
                tableLayoutPanel4.Enabled = false;
            }
        }
        /// <summary>
        /// Keeps radioButton3 checked, with printbuttons enabled, only while sumtaotatal is not
        /// "0". With a zero total the radio is unchecked, which raises this handler again; the
        /// second call lands in the same branch and changes nothing.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sumtaotatal.Text != "0")
                {
                    printbuttons.Enabled = true;
                }
                else
                {
                    radioButton3.Checked = false;
                }
            }
            catch { }

        }
        /// <summary>
        /// With flagnc_module equal to 1 and a non-zero total, shows the NC panel over the others
        /// and clears the discount and MULTI entries, so no earlier choice stays filled in.
        /// Otherwise the radio is unchecked. With flagnc_module at 1 but a zero total nothing
        /// happens here, and radioButton3_CheckedChanged does the unchecking.
        /// </summary>
        private void radioButton3_Click(object sender, EventArgs e)
        {
            try
            {
                if (flagnc_module == 1)
                {
                    if (sumtaotatal.Text != "0")
                    {
                        multipanel.Visible = false;
                        discountpanel.Visible = false;
                        nc_panel.BringToFront();
                        nc_panel.Visible = true;
                        socialpanel.Visible = false;
                        discountpanel.Visible = false;
                        disc_given_to.Text = "";
                        comboBoxdiscpercent.Text = "";
                        categorywisecomBox.Text = "";
                        idtextBox.Text = "";
                        nametextBox.Text = "";
                        bill_amount.Text = "0";
                        multi_cash.Text = "0";
                        multi_card.Text = "0";
                        multi_paytm.Text = "0";
                        multi_balance.Text = "0";
                    }
                }
                else
                {
                    radioButton3.Checked =false;
                }
            }
            catch { }

        }
        public string passingcashs
        {
            get
            {
                return cash;
            }
            set { cash = value; }
        }
        /// <summary>
        /// With a non-zero total, opens the MULTI panel, clears the discount and NC entries, and
        /// starts both the bill and the balance at sumtaotatal. ACCEPT therefore stays off until
        /// cash, card and paytm add up to the bill. With a zero total the radio whose Text is
        /// "MULTI" is unchecked.
        /// </summary>
        private void radioButton4_Click(object sender, EventArgs e)
        {
            try
            {
                if (sumtaotatal.Text != "0")
                {
                    printbuttons.Enabled = true;
                    multipanel.BringToFront(); 
                    multipanel.Visible = true;
                    discountpanel.Visible = false;
                    nc_panel.Visible = false;
                    socialpanel.Visible = false;
                    discountpanel.Visible = false;
                    disc_given_to.Text = "";
                    comboBoxdiscpercent.Text = "";
                    categorywisecomBox.Text = "";
                    nc_cust_name.Text = "";
                    nc_cust_phone.Text = "";
                    nc_approved_by.Text = "";
                    nc_type.Text = "";
                    idtextBox.Text = "";
                    nametextBox.Text = "";
                        bill_amount.Text = sumtaotatal.Text;
                        multi_balance.Text = sumtaotatal.Text;
                }
                else
                {
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "MULTI")
                        {
                            r.Checked = false;
                        }
                    }
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Hides the tab headers by drawing them as flat buttons one pixel high with empty text, so
        /// no tab strip shows. The rest of the method shares one catch, so a failure at any step
        /// skips all later ones. For example, a missing emptyCart.png leaves cart_img unset and the
        /// category buttons square.
        /// </summary>
        private void FormSanthe_Load(object sender, EventArgs e)
        {
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.ItemSize = new Size(0, 1);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            foreach (TabPage tp in tabControl1.TabPages)
            {
                tp.Text = "";
            }
            try
            {
                screenWidth = Screen.PrimaryScreen.Bounds.Width.ToString();
                screenHeight = Screen.PrimaryScreen.Bounds.Height.ToString();
                Cartdataview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                tableLayoutPanel4.BringToFront();
                // Branch and user come from static LoginForm fields, so those must be set before
                // this form loads.
                getbranchname = LoginForm.branch_names;
                getusername = LoginForm.user_name;
                getuserid = LoginForm.user_id;
                refreshbutton.Enabled = true;
                flat_discload();
                custom_discload();
                // The initial state matches an empty cart: paid buttons open, free buttons closed.
                foreach (Control c in catdisplay.Controls)
                {
                    if (c.Text == "PAID BISCUITS")
                    {
                        c.Enabled = true;
                        Form1.clear_product_buttons(panel10);
                    }
                }
                foreach (Control c in catdisplay.Controls)
                {
                    if (c.Text == "FREE BISCUITS")
                    {
                        c.Enabled = false;
                        Form1.clear_product_buttons(panel10);
                    }
                }
                cart_img = Image.FromFile(Application.StartupPath + @"/emptyCart.png");
                // Each control in catdisplay is cast to Button, so any other control type throws
                // and ends the loop through the catch. Each button's Region is clipped to the path
                // from GetRoundPath, offset 1 px right and 4 px down.
                foreach (Button btn in catdisplay.Controls)
                {
                    using (GraphicsPath gp = GetRoundPath(new RectangleF(1, 4, btn.Width, btn.Height), 30))
                        btn.Region = new Region(gp);
                }
            }
                catch { }
            
        }
        /// <summary>
        /// Fills comboBoxdiscpercent with the master_details of rows whose masters_status is
        /// 'Flat_discount', in descending order of that column. Items are appended without
        /// clearing, so each call adds the rows again. Any database error is swallowed, leaving the
        /// list as far as it was filled.
        /// </summary>
        public void flat_discload()
        {
            try
            {
                // The connection string is read from the "localdatabase" entry of the application
                // configuration; if that entry is missing, the resulting exception is swallowed by
                // the catch.
                using (SQLiteConnection sqliteconnection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    sqliteconnection.Open();
                    string query = "select master_details from masters_creation where masters_status ='Flat_discount' ORDER by master_details DESC";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, sqliteconnection))
                    {
                        cmd.ExecuteNonQuery();
                        #region displayDetails
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                        adapter.Fill(dt);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            comboBoxdiscpercent.Items.Add(dt.Rows[j][0].ToString());
                        }
                        #endregion
                    }
                    sqliteconnection.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// Works like flat_discload, but reads masters_status 'Defaul_discount' and fills
        /// categorywisecomBox, appending on each call.
        /// </summary>
        public void custom_discload()
        {
            try
            {
                using (SQLiteConnection sqliteconnection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    sqliteconnection.Open();
                    string query = "select master_details from masters_creation where masters_status ='Defaul_discount' ORDER by master_details DESC";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, sqliteconnection))
                    {
                        cmd.ExecuteNonQuery();
                        #region displayDetails
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                        adapter.Fill(dt);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            categorywisecomBox.Items.Add(dt.Rows[j][0].ToString());
                        }
                        #endregion
                    }
                    sqliteconnection.Close();
                }
            }
            catch { }
        }
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            resizeButtons();

        }
        private void resizeButtons()
        {
            try
            {

            }
            catch { }
        }
        
        private void catpanel_Paint(object sender, PaintEventArgs e)
        {

        }




        #endregion
        /// <summary>
        /// When the sender becomes checked with a non-zero total, enables printbuttons and checks
        /// the "MULTI" radio. Otherwise it unchecks that radio, which also happens when the sender
        /// loses its check because another radio was chosen.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sumtaotatal.Text != "0" && ((RadioButton)sender).Checked)
                {
                    printbuttons.Enabled = true;
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "MULTI")
                        {
                            r.Checked = true;
                        }
                    }
                }
                else
                {
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "MULTI")
                        {
                            r.Checked = false;
                        }
                    }
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Shows disc_panels over the other panels. If disc_given_by or disc_given_to is empty, the
        /// discount lists and both buttons are disabled; nothing here enables them again once both
        /// are filled.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            try
            {
                disc_panels.Visible = true;
                disc_panels.BringToFront();
                discountpanel.Visible = false;
                multipanel.Visible = false;
                nc_panel.Visible = false;
                if (disc_given_by.Text == "" || disc_given_to.Text == "")
                {
                    comboBoxdiscpercent.Enabled = false;
                    categorywisecomBox.Enabled = false;
                    disc_acceptbutton.Enabled = false;
                    discountcancelbutton.Enabled = false;
                }
            }
            catch { }
        }

        private void print_button_Click(object sender, EventArgs e)
        {



        }

        private void button18_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A blank box is put back to "0", showing the same value multi_TextChanged already assumes
        /// for an empty box.
        /// </summary>
        private void multi_cash_Leave(object sender, EventArgs e)
        {
            if (multi_cash.Text == "")
            {
                multi_cash.Text = "0";
            }
        }
        private void multi_card_Leave(object sender, EventArgs e)
        {
            if (multi_card.Text == "")
            {
                multi_card.Text = "0";
            }
        }
        private void multi_paytm_Leave(object sender, EventArgs e)
        {
            if (multi_paytm.Text == "")
            {
                multi_paytm.Text = "0";
            }
        }
        /// <summary>
        /// Cash, card and paytm take digits only. The balance is the bill less the three, and ACCEPT is
        /// enabled when it is "0", the other two boxes locked. An amount above the bill is refused, and
        /// one that takes the balance below 0 is put back to "0".
        /// </summary>
        private void multi_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox box = (TextBox)sender;
                // Any non-digit removes the last character, and setting Text raises TextChanged
                // again, so this repeats until only digits remain. So "12a" becomes "12", while
                // "1a2" becomes "1a" and then "1".
                if (Regex.IsMatch(box.Text, "[^0-9]"))
                {
                    box.Text = box.Text.Remove(box.Text.Length - 1);
                }
                else
                {
                    double cash, card, paytm, bill;
                    // The three parts are prefixed with "0" so an empty box reads as 0.
                    // bill_amount has no prefix, so an empty bill fails to parse and nothing is
                    // updated. bill_amount comes from sumtaotatal, a whole number, so with
                    // digit-only parts the balance is whole and "0" means paid in full.
                    if (double.TryParse("0" + multi_cash.Text, out cash) && double.TryParse("0" + multi_card.Text, out card) && double.TryParse("0" + multi_paytm.Text, out paytm) && double.TryParse(bill_amount.Text, out bill))
                    {
                        // Only the box being typed is checked against the bill. With a bill of
                        // 500, cash 300 and card 200 give a balance of "0", turn ACCEPT on and
                        // disable cash and paytm. Cash 300 and card 300 give -100, so card is
                        // reset to "0" and the rerun shows 200.
                        if (double.Parse("0" + box.Text) <= bill)
                        {
                            double tot = bill - (cash + card + paytm);
                            multi_balance.Text = tot.ToString();
                            multi_accept.Enabled = multi_balance.Text == "0";
                            foreach (TextBox other in new TextBox[] { multi_cash, multi_card, multi_paytm })
                            {
                                if (other != box)
                                {
                                    other.Enabled = tot != 0;
                                }
                            }
                            if (tot < 0)
                            {
                                box.Text = "0";
                            }
                        }
                        else
                        {
                            // An amount above the bill in a single box is refused with a message
                            // and reset to "0", which reruns this handler.
                            MessageBox.Show("Please enter valid amount");
                            box.Text = "0";
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// The NC name takes letters only and the phone at most ten digits. The approver list opens
        /// once a name and an NC type are given.
        /// </summary>
        private void nc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The name takes letters only, and "[^a-zA-Z]" rejects spaces too. An invalid
                // character causes the last character to be removed.
                if (Regex.IsMatch(nc_cust_name.Text, "[^a-zA-Z]"))
                {
                    nc_cust_name.Text = nc_cust_name.Text.Remove(nc_cust_name.Text.Length - 1);
                }
                else if (Regex.IsMatch(nc_cust_phone.Text, @"\A[0-9]{11}\z"))
                {
                    // Only an eleven-digit phone is trimmed, capping it at ten digits; other
                    // characters in the phone are not checked here. The three steps exclude each
                    // other, so the approver list is only updated on a call where both name and
                    // phone pass.
                    nc_cust_phone.Text = nc_cust_phone.Text.Remove(nc_cust_phone.Text.Length - 1);
                }
                else
                {
                    nc_approved_by.Enabled = nc_cust_name.Text != "" && nc_type.Text != "";
                }
            }
            catch { }
        }
        /// <summary>
        /// NC ACCEPT stays disabled until an approver is chosen.
        /// </summary>
        private void nc_approved_by_SelectedIndexChanged(object sender, EventArgs e)
        {
            nc_accept.Enabled = nc_approved_by.Text != "";
        }
        /// <summary>
        /// Cancels NC: hides tabControl1, unchecks radioButton3, disables printbuttons and NC
        /// ACCEPT, and clears every NC field.
        /// </summary>
        private void bunifuImageButton2_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;
                nc_accept.Enabled = false;
                radioButton3.Checked = false;
                printbuttons.Enabled = false;
                nc_cust_name.Text = "";
                nc_cust_phone.Text = "";
                nc_approved_by.Text = "";
                nc_type.Text = "";
            }
            catch { }
        }
        /// <summary>
        /// Cancels MULTI: hides tabControl1, unchecks the "MULTI" radio, zeroes the bill, the three
        /// parts and the balance, and disables printbuttons.
        /// </summary>
        private void bunifuImageButton1_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;
                foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    if (r.Text == "MULTI")
                    {
                        r.Checked = false;
                    }
                }

                bill_amount.Text = "0";
                multi_cash.Text = "0";
                multi_card.Text = "0";
                multi_paytm.Text = "0";
                multi_balance.Text = "0";
                printbuttons.Enabled = false;
            }
            catch { }
        }
        /// <summary>
        /// Confirms MULTI only while ACCEPT is enabled, which multi_TextChanged ties to a balance
        /// of "0". printbuttons then opens and the "MULTI" radio is checked; otherwise both are
        /// turned off. The tab control is hidden either way.
        /// </summary>
        private void multi_accept_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;
                if (multi_accept.Enabled == true)
                {
                    printbuttons.Enabled = true;
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "MULTI")
                        {
                            r.Checked = true;
                        }
                    }
                }
                else
                {
                    printbuttons.Enabled = false;
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "MULTI")
                        {
                            r.Checked = false;
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Confirms NC when an approver is set, checking the radio whose Text is "NC" and enabling
        /// printbuttons. With no approver both are turned off, and the tab control is hidden either
        /// way.
        /// </summary>
        private void nc_accept_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;

                if (nc_approved_by.Text == "")
                {
                    printbuttons.Enabled = false;
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "NC")
                        {
                            r.Checked = false;
                        }
                    }
                }
                else
                {
                    printbuttons.Enabled = true;
                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (r.Text == "NC")
                        {
                            r.Checked = true;
                        }
                    }
                }
            }
            catch { }
        }
        private void nc_cust_phone_Click(object sender, EventArgs e)
        {

        }
        private void Cartdataview_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            
        }
        private void discount_to_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
