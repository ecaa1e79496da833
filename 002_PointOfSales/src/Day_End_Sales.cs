/*
 * Prints today's item-wise sales report to a printer, page by page. The report shows paid items
 * grouped by category with subtotals and a grand total, then totals per payment mode except
 * CREDIT, then free items grouped the same way. print_call attaches print_Receipt to PrintPage and
 * starts printing, and print_Receipt runs once per page. Each run reopens the database, reruns the
 * queries and redraws the header. The fields count, count1, count2, cat, cat_sum, grand_tot,
 * pagecount and isRepeated carry progress from one page to the next. A page ends once the drawing
 * height reaches 1000: HasMorePages is set and the method returns, so the next call resumes at the
 * saved indices.
 */
using Advance_Credit_Order;
using MySql.Data.MySqlClient;
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace PointOfSales
{
    class Day_End_Sales
    {
        PrintPreviewDialog prntprvw = new PrintPreviewDialog();
        PrintDocument prntdoc = new PrintDocument();
        PrinterSettings ps = new PrinterSettings();
        public int tokenyes = 0;
        public int tokenno = 0;
        /// <summary>
        /// Current vertical drawing position on the page. A page ends once it reaches 1000.
        /// </summary>
        int height = 0;
        /// <summary>
        /// Set to 1 when a page breaks. The next page then starts 5 lower and draws a separating
        /// rule before the first row that continues a category.
        /// </summary>
        int isRepeated = 0;
        /// <summary>
        /// count, count1 and count2 are the indices of the next paid item, payment mode and free
        /// item to print. They survive between PrintPage calls, so each page resumes where the last
        /// one stopped.
        /// </summary>
        int count = 0;
        int count1 = 0;
        int count2 = 0;
        /// <summary>
        /// cat_sum is the running subtotal of the current category, and grand_tot adds up every
        /// closed subtotal. Both carry over page breaks.
        /// </summary>
        double cat_sum = 0;
        double grand_tot = 0;
        /// <summary>
        /// Pages printed so far, drawn as the page number at the bottom of each page.
        /// </summary>
        int pagecount = 0;
        StringBuilder freeItems = new StringBuilder();

        /// <summary>
        /// Print raises PrintPage for the first page and again for as long as print_Receipt sets
        /// HasMorePages, sending output straight to prntdoc's printer.
        /// </summary>
        public void print_call()
        {

            prntdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(print_Receipt);
            prntprvw.Document = prntdoc;
            prntprvw.WindowState = FormWindowState.Maximized;
            prntdoc.Print();
        }
        /// <summary>
        /// Category name of the last row handled. A null or different value makes the next row open
        /// a new category block.
        /// </summary>
        private string cat;

        /// <summary>
        /// Called once per printed page. Every call reads all rows again and skips those already
        /// printed on earlier pages by their saved indices.
        /// </summary>
        public void print_Receipt(object sender, PrintPageEventArgs e)
        {


            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Close();
                conn.Open();
                // Today's date as yyyy-MM-dd, compared as text with invoice_date in every query
                // below, so only today's invoices count.
                string to_date = DateTime.Today.ToString("yyyy-MM-dd");


                SQLiteCommand comm1 = conn.CreateCommand();
                comm1.CommandType = CommandType.Text;
                // Only the first column of the first row, branch_title, is drawn. An empty outlet
                // table makes Rows[0] throw.
                comm1.CommandText = "select branch_title,org_name,land_no,mobile,gstin_no,address1,address2,website_name from outlet_deatils";
                comm1.ExecuteNonQuery();
                SQLiteDataAdapter as1 = new SQLiteDataAdapter(comm1);
                DataTable st = new DataTable();
                as1.Fill(st);
                // One row per product name for today's non-free sales, with quantity and total
                // summed over all bills. Columns are 0 category, 1 product, 2 rate, 3 quantity and
                // 4 total. Ordering by category id keeps each category's items together, which the
                // category-change logic below needs.
                string cust_inf = @"SELECT DISTINCT(c.pr_cat_name),bd.product_name,bd.basic_rate,sum(bd.quantity) as quantity,sum(bd.total_price) as total_price FROM product_billdetail b INNER JOIN  billed_product bd on b.bill_id=bd.bill_id inner join product_category c on c.pr_cat_id=bd.cat_name  WHERE b.invoice_date='" + to_date + @"' and bd.sales_type!='free' group by bd.product_name order by bd.cat_name ASC";

                using (SQLiteCommand comm = new SQLiteCommand(cust_inf, conn))
                {
                    SQLiteDataAdapter as_cust = new SQLiteDataAdapter(comm);
                    DataTable ds_cust = new DataTable();
                    as_cust.Fill(ds_cust);

                    // Paid totals per mode of payment for today, leaving out CREDIT bills; column
                    // 0 is the mode and column 1 the sum.
                    using (SQLiteCommand paymetscomm = new SQLiteCommand(@"SELECT final_mop,sum(total_paid_amount) as total_paid_amount  from product_billdetail where final_mop!='CREDIT' and invoice_date='" + to_date + @"'  GROUP by final_mop", conn))
                    {


                        paymetscomm.ExecuteNonQuery();

                        SQLiteDataAdapter mopdt = new SQLiteDataAdapter(paymetscomm);
                        DataTable dsmop = new DataTable();
                        mopdt.Fill(dsmop);



                        // A continuation page starts at 15 instead of 10.
                        if (isRepeated == 1)
                        {
                            height = 15;
                        }
                        else
                        {
                            height = 10;
                        }
                        StringFormat strFormat1 = new StringFormat();
                        strFormat1.Alignment = StringAlignment.Center;
                        Pen blackPen = new Pen(Color.Black, 1);
                        RectangleF rect_custom = new RectangleF(15, height, 100, 30);
                        height = height + 15;
                        // Every page repeats this header: branch title centred at 150, a rule from
                        // 15 to 285, the report title, another rule, then the column headings.
                        e.Graphics.DrawString(st.Rows[0][0].ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 150, height, strFormat1);
                        height = height + 15;
                        PointF firstPoint = new PointF(15, height);
                        PointF secondPoint = new PointF(285, height);
                        e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                        height = height + 5;
                        e.Graphics.DrawString("ITEM WISE REPORT", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 150, height, strFormat1);
                        height = height + 15;
                        firstPoint = new PointF(15, height);
                        secondPoint = new PointF(285, height);
                        e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                        height = height + 5;
                        e.Graphics.DrawString("Item", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 30, height, strFormat1);
                        e.Graphics.DrawString("Qty", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 225, height, strFormat1);
                        e.Graphics.DrawString("Total", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, height, strFormat1);
                        height = height + 10;

                        RectangleF rect_summary = new RectangleF(15, height, 150, 25);
                        // The right-to-left format makes numbers end at the given x, so quantities
                        // line up at 235 and totals at 285.
                        StringFormat strFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);

                        // Starts from count, not 0, so rows printed on earlier pages are skipped;
                        // on pages after the paid items are done, the loop does not run.
                        for (int i = count; i < ds_cust.Rows.Count; i++)
                        {

                            // TAKE AWAY rows are not drawn, but they still set cat, add 10 to
                            // height and advance count below.
                            if (ds_cust.Rows[i][0].ToString() != "TAKE AWAY")
                            {

                                // Example: rows (Drinks, Tea, 20), (Drinks, Coffee, 30), (Snacks,
                                // Bun, 15). Tea opens Drinks with no subtotal before it, and
                                // cat_sum becomes 20. Coffee adds 30 for 50. Bun prints subtotal
                                // 50, sets grand_tot to 50 and starts cat_sum at 15. The block
                                // after the loop then prints 15 and a grand total of 65.
                                if (cat != ds_cust.Rows[i][0].ToString())
                                {
                                    // cat_sum is 0 before the first category, so no subtotal
                                    // precedes it. A category whose totals add to 0 also gets no
                                    // subtotal line.
                                    if (cat_sum != 0)
                                    {

                                        height += 5;
                                        firstPoint = new PointF(15, height);
                                        secondPoint = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                        height = height + 5;
                                        e.Graphics.DrawString(cat_sum.ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                        grand_tot = grand_tot + cat_sum;
                                        cat_sum = 0;

                                    }
                                    // A category block is a rule, the category name and another
                                    // rule, then its first item drawn in the same pass.
                                    height = height + 15;
                                    firstPoint = new PointF(15, height);
                                    secondPoint = new PointF(285, height);
                                    e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                    height = height + 10;
                                    e.Graphics.DrawString(ds_cust.Rows[i][0].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 25, height);
                                    height = height + 15;
                                    firstPoint = new PointF(15, height);
                                    secondPoint = new PointF(285, height);
                                    e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                    height = height + 5;
                                    e.Graphics.DrawString(ds_cust.Rows[i][1].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 25, height);
                                    e.Graphics.DrawString(ds_cust.Rows[i][3].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 235, height, strFormat);
                                    e.Graphics.DrawString(ds_cust.Rows[i][4].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 285, height, strFormat);


                                    cat_sum = cat_sum + Convert.ToDouble(ds_cust.Rows[i][4]);
                                }
                                else
                                {
                                    // After a page break inside a category, the new page draws a
                                    // rule before carrying on with that category's rows, then
                                    // clears the flag.
                                    if (isRepeated == 1)
                                    {
                                        height = height + 10;
                                        firstPoint = new PointF(15, height);
                                        secondPoint = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                        isRepeated = 0;
                                    }
                                    e.Graphics.DrawString(ds_cust.Rows[i][1].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 25, height);
                                    e.Graphics.DrawString(ds_cust.Rows[i][3].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 235, height, strFormat);
                                    e.Graphics.DrawString(ds_cust.Rows[i][4].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                    cat_sum = cat_sum + Convert.ToDouble(ds_cust.Rows[i][4]);


                                }
                            }

                            // Runs for every row, drawn or not, so count always points to the next
                            // unprinted row when the page breaks.
                            cat = ds_cust.Rows[i][0].ToString();
                            height = height + 10;
                            count++;
                            // Once height reaches 1000, the page ends after this row. The page
                            // number goes at the current height, HasMorePages asks for another
                            // page, and the next call resumes at count.
                            if (height >= 1000)
                            {


                                pagecount++;
                                e.Graphics.DrawString("Page No :" + pagecount.ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                e.HasMorePages = true;
                                isRepeated = 1;
                                return;
                            }

                        }
                        // Closes the last paid category, then prints the grand total between two
                        // rules; not when a page resumes the free items.
                        if (cat_sum != 0 && count2 == 0)
                        {

                            height += 5;
                            firstPoint = new PointF(15, height);
                            secondPoint = new PointF(285, height);
                            e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                            height = height + 5;
                            e.Graphics.DrawString(cat_sum.ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                            grand_tot = grand_tot + cat_sum;
                            cat_sum = 0;
                            height = height + 15;
                            firstPoint = new PointF(15, height);
                            secondPoint = new PointF(285, height);
                            e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                            height = height + 10;
                            // This grand total covers the paid items only. Free-item subtotals are
                            // added to grand_tot later but are not drawn as a total.
                            e.Graphics.DrawString(grand_tot.ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                            height = height + 15;
                            firstPoint = new PointF(15, height);
                            secondPoint = new PointF(285, height);
                            e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);

                        }
                        height = height + 5;
                        // Each payment mode takes 20 units of height. count1 lets a page break
                        // here resume with the next mode; after all modes print, later pages skip
                        // this loop.
                        for (int i = count1; i < dsmop.Rows.Count; i++)
                        {
                            e.Graphics.DrawString(dsmop.Rows[i][0].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 85, height);
                            e.Graphics.DrawString(dsmop.Rows[i][1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                            height += 20;
                            count1++;
                            if (height >= 1000)
                            {


                                pagecount++;
                                e.Graphics.DrawString("Page No :" + pagecount.ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                e.HasMorePages = true;
                                isRepeated = 1;
                                return;
                            }

                        }




                        height = height + 15;
                        // The subtotal and the category start afresh for the free items, unless a
                        // continuation page resumes them.
                        if (count2 == 0)
                        {
                            cat_sum = 0;
                            cat = null;
                        }
                        // Same query shape as the paid items, but it keeps only rows whose
                        // sales_type is 'free'.
                        string filter_offers = @"SELECT DISTINCT(c.pr_cat_name),bd.product_name,bd.basic_rate,sum(bd.quantity) as quantity,sum(bd.total_price) as total_price FROM product_billdetail b INNER JOIN  billed_product bd on b.bill_id=bd.bill_id inner join product_category c on c.pr_cat_id=bd.cat_name  WHERE b.invoice_date='" + to_date + @"' and bd.sales_type=='free' group by bd.product_name order by bd.cat_name ASC";
                        using (SQLiteCommand comm_offeredItems = new SQLiteCommand(filter_offers, conn))
                        {
                            SQLiteDataAdapter ad = new SQLiteDataAdapter(comm_offeredItems);
                            DataTable dt = new DataTable();
                            ad.Fill(dt);

                            // The heading is drawn only when free rows exist, and again on each
                            // continuation page that reaches this point.
                            if (dt.Rows.Count > 0)
                            {
                                height = height + 5;
                                e.Graphics.DrawString("OFFERED ITEMS", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 150, height, strFormat1);
                                height = height + 15;
                                firstPoint = new PointF(15, height);
                                secondPoint = new PointF(285, height);
                                e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                e.Graphics.DrawString("Item", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 30, height, strFormat1);
                                e.Graphics.DrawString("Qty", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 225, height, strFormat1);
                                e.Graphics.DrawString("Total", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, height, strFormat1);
                            }

                            // Resumes at count2, so free items printed on earlier pages are
                            // skipped.
                            for (int i = count2; i < dt.Rows.Count; i++)
                            {

                                if (dt.Rows[i][0].ToString() != "TAKE AWAY")
                                {

                                    if (cat != dt.Rows[i][0].ToString())
                                    {
                                        if (cat_sum != 0)
                                        {

                                            height += 5;
                                            firstPoint = new PointF(15, height);
                                            secondPoint = new PointF(285, height);
                                            e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                            height = height + 5;
                                            e.Graphics.DrawString(cat_sum.ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                            grand_tot = grand_tot + cat_sum;
                                            cat_sum = 0;

                                        }
                                        height = height + 15;
                                        firstPoint = new PointF(15, height);
                                        secondPoint = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                        height = height + 10;
                                        e.Graphics.DrawString(dt.Rows[i][0].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 25, height);
                                        height = height + 15;
                                        firstPoint = new PointF(15, height);
                                        secondPoint = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                        height = height + 5;
                                        e.Graphics.DrawString(dt.Rows[i][1].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 25, height);
                                        e.Graphics.DrawString(dt.Rows[i][3].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 235, height, strFormat);
                                        e.Graphics.DrawString(dt.Rows[i][4].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 285, height, strFormat);


                                        cat_sum = cat_sum + Convert.ToDouble(dt.Rows[i][4]);

                                        // This break sets cat and count2 itself, because returning
                                        // here skips the updates at the end of the loop body. The
                                        // row just drawn counts as printed, so the next page
                                        // starts with the following row.
                                        if (height >= 1000)
                                        {


                                            pagecount++;
                                            e.Graphics.DrawString("Page No :" + pagecount.ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                            e.HasMorePages = true;
                                            isRepeated = 1;
                                            cat = dt.Rows[i][0].ToString();
                                            count2++;
                                            return;
                                        }

                                    }
                                    else
                                    {
                                        if (isRepeated == 1)
                                        {
                                            height = height + 10;
                                            firstPoint = new PointF(15, height);
                                            secondPoint = new PointF(285, height);
                                            e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                            isRepeated = 0;
                                        }
                                        e.Graphics.DrawString(dt.Rows[i][1].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 25, height);
                                        e.Graphics.DrawString(dt.Rows[i][3].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 235, height, strFormat);
                                        e.Graphics.DrawString(dt.Rows[i][4].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                        cat_sum = cat_sum + Convert.ToDouble(dt.Rows[i][4]);


                                    }
                                }

                                cat = dt.Rows[i][0].ToString();
                                height = height + 10;
                                count2++;
                                if (height >= 1000)
                                {


                                    pagecount++;
                                    e.Graphics.DrawString("Page No :" + pagecount.ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                    e.HasMorePages = true;
                                    isRepeated = 1;
                                    return;
                                }

                            }
                            // Closes the last free-item category with its subtotal and a rule,
                            // adding it to grand_tot.
                            if (cat_sum != 0)
                            {

                                height += 5;
                                firstPoint = new PointF(15, height);
                                secondPoint = new PointF(285, height);
                                e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);
                                height = height + 5;
                                e.Graphics.DrawString(cat_sum.ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 285, height, strFormat);
                                grand_tot = grand_tot + cat_sum;
                                cat_sum = 0;
                                height = height + 15;
                                firstPoint = new PointF(15, height);
                                secondPoint = new PointF(285, height);
                                e.Graphics.DrawLine(blackPen, firstPoint, secondPoint);

                            }
                        }
                        // Last page: the page number is drawn and HasMorePages stays false, so
                        // printing ends.
                        pagecount++;
                        height = height + 5;

                        e.Graphics.DrawString("Page No :" + pagecount.ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 285, height, strFormat);

                    }
                }
            }
        }
    }
}
