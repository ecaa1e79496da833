/*
 * Prints an advance-order receipt for the bill in Class1.bill_id directly to the printer named by
 * Class1.DefaultPrinter. print_call attaches MainForm.mono_page and then print_Receipt to the
 * document's PrintPage event, and then starts printing. print_Receipt reads the outlet header, the
 * bill header and the bill's lines from the local SQLite database. It draws them from top to
 * bottom, using the height field as a y cursor. The JSON in setting_list must be set before
 * printing; it turns on the token counter lookup and the HSN layout, chooses between the SAC and
 * HSN labels, and sets the Supplier or Cashier caption. Totals are summed into instance fields
 * during the line loop and cleared when the page ends, so a later print on the same instance
 * starts from zero.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
namespace Advance_Credit_Order
{
    /// <summary>
    /// Keeps the print objects and the running totals in instance fields, so state lasts from
    /// print_call through its PrintPage callbacks.
    /// </summary>
    class CReceipt_Order
    {

        /// <summary>
        /// The document is assigned to this preview dialog, but print_call sends output straight to
        /// the printer and never shows the dialog.
        /// </summary>
        private PrintPreviewDialog prntprvw = new PrintPreviewDialog();
        private PrintDocument prntdoc = new PrintDocument();
        private PrinterSettings ps = new PrinterSettings();


        /// <summary>
        /// JSON array that is deserialized into List&lt;Settings&gt; three times per page. Entries
        /// are matched on setting_type (token, HSN, HSN_SAC) and on setting_name (user_code), so it
        /// must hold valid JSON before print_Receipt runs.
        /// </summary>
        public string setting_list;
        public int tokenyes = 0;
        public int tokenno = 0;
        /// <summary>
        /// Vertical drawing cursor in page units. It is set to 10 when drawing begins and to 0 when
        /// it ends, and each drawn row adds its own height, usually 12 to 15.
        /// </summary>
        private int height = 0;
        /// <summary>
        /// Running sums over the billed lines. They are filled in the line loop of print_Receipt
        /// and zeroed at its end. The 5, 12 and 18 buckets are chosen by the exact text of the
        /// line's tax_percentage.
        /// </summary>
        private double discount_amt = 0;
        private double tot_taxable = 0;
        private double sgst5 = 0;
        private double cgst5 = 0;
        private double sgst12 = 0;
        private double cgst12 = 0;
        private double sgst18 = 0;
        private double cgst18 = 0;
        private double tax_amt = 0;
        private double grand_total = 0;
        /// <summary>
        /// Both the settings pass and the drawing in print_Receipt run only while this is 0.
        /// </summary>
        private int isRepeated = 0;
        /// <summary>
        /// Next token number, taken as the TOKEN_COUNT setting plus one; print_Receipt does not
        /// write it back to the database.
        /// </summary>
        private int token_no = 0;
        /// <summary>
        /// Sum of item_taxable_amt over lines whose sales_type is FREE; it is subtracted from the
        /// grand total.
        /// </summary>
        private double offer_amount = 0;
        /// <summary>
        /// Set to 1 when the settings contain an HSN entry. In that mode the per-line code and rate
        /// rows are dropped, and a single code line is printed under the totals instead. It is not
        /// reset at the end of a print.
        /// </summary>
        private int hsn = 0;
        private double amt_aftr_disc = 0;
        /// <summary>
        /// Label for the code rows: SAC code when an HSN_SAC setting exists, otherwise HSN code.
        /// Like hsn, it keeps its value between prints on the same instance.
        /// </summary>
        private string HSN_SAC = string.Empty;
        private string declaration = string.Empty;
        PointF start_point1 = new PointF(170, 152);
		PointF start_point2 = new PointF(210, 152);
		PointF start_point3 = new PointF(250, 152);
		PointF end_point1 = new PointF(170, 152);
		PointF end_point2 = new PointF(210, 152);
		PointF end_point3 = new PointF(250, 152);
		/// <summary>
		/// Names of the FREE lines, each followed by a comma. Printed after Offered Items and
		/// cleared at the end of the page.
		/// </summary>
		StringBuilder freeItems = new StringBuilder();

		public void print_call()
        {

            // Delegates run in the order they were subscribed, so MainForm.mono_page receives each
            // page before print_Receipt draws on it.
            prntdoc.PrintPage += MainForm.mono_page;
            prntdoc.PrintPage += new PrintPageEventHandler(print_Receipt);

            prntprvw.Document = prntdoc;
            prntprvw.WindowState = FormWindowState.Maximized;

            // StandardPrintController prints without the progress dialog that the default
            // controller shows.
            PrintController prntController = new StandardPrintController();
            prntdoc.PrintController = prntController;
            prntdoc.PrinterSettings.PrinterName = Class1.DefaultPrinter;
            // Raises PrintPage for each page. print_Receipt never sets HasMorePages, so the whole
            // receipt goes on a single page.
            prntdoc.Print();
        }



        /// <summary>
        /// Draws the full receipt on one page. Class1.bill_id must name a bill with a header row
        /// and at least one line, and outlet_deatils must hold a row, because Rows[0] of those
        /// tables is read without checking the row count.
        /// </summary>
        public void print_Receipt(object sender, PrintPageEventArgs e)
        {
            // The connection string comes from the localdatabase entry in the application config.
            // The using block closes the connection once the page has been drawn.
            using (var dcon = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                dcon.Close();
                dcon.Open();


                SQLiteCommand outlet_selcmd;
                outlet_selcmd = dcon.CreateCommand();
                outlet_selcmd.CommandType = CommandType.Text;
                // Columns are read by position: 0 branch_title, 1 org_name, 2 land_no, 4 gstin_no,
                // 5 and 6 the address lines, 7 website_name, 8 cin_no. Only the first row is used.
                outlet_selcmd.CommandText = "select branch_title,org_name,land_no,mobile,gstin_no,address1,address2,website_name,cin_no from outlet_deatils";
                outlet_selcmd.ExecuteNonQuery();

                SQLiteDataAdapter outlet_selda = new SQLiteDataAdapter(outlet_selcmd);

                DataTable outlet_seldt = new DataTable();
                outlet_selda.Fill(outlet_seldt);



                // Bill header for the current bill, with dates reformatted to dd-mm-yyyy by
                // strftime. Fields are read by position, so adding a column shifts 2 bill_no, 3
                // bill_date, 4 bill_time, 14 advance_amount, 15 balance_amount, 32 cust_name, 33
                // cust_phone, 47 delivery_date, 48 delivery_time and 61 user_id.
                string headerquery = "select bill_id,bno,bill_no,strftime('%d-%m-%Y',bill_date) as bill_date ,bill_time,in_no,invoice_no,strftime('%d-%m-%Y',invoice_date) as invoice_date,invoice_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,credit_cust_name,credit_cust_phone,cust_name,cust_phone,cust_gst,album_no,shape,remarks,ord_taken_by,edit_date,edit_time,ord_edited_by,disc_given_by,disc_given_to,nc_cust_name,nc_cust_phone,nc_approved_by,strftime('%d-%m-%Y',delivery_date) as delivery_date,delivery_time,delivery_day,delivery_mode,picked_up_name,picked_up_id,msg,ord_remarks,stlmnt_date,stlmnt_status,refunded_date,refunded_amt,re_print,sync_status,user_id,branch,status,order_type from product_billdetail WHERE bill_id=@bill_id";


                using (SQLiteCommand selecmd = new SQLiteCommand(headerquery, dcon))
                {
                    selecmd.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                    SQLiteDataAdapter selda = new SQLiteDataAdapter(selecmd);


                    DataTable seldt = new DataTable();
                    selda.Fill(seldt);

                    // One row per billed line, joined to its product. Indexes used below: 0 name,
                    // 1 quantity, 2 basic_rate, 3 item_taxable_amt, 4 product hsn_code, 5
                    // tax_percentage, 6 and 7 the sgst and cgst amounts, 8 item_tax_amt, 9
                    // disc_amount, 11 sales_type, 13 price, 14 and 15 the sgst and cgst rates. The
                    // join drops any line whose pr_id has no product row.
                    using (SQLiteCommand selectcmd = new SQLiteCommand("SELECT billed_product.product_name,billed_product.quantity,billed_product.basic_rate,billed_product.item_taxable_amt,product.hsn_code,billed_product.tax_percentage,billed_product.sgst_tax_amount,billed_product.cgst_tax_amount,billed_product.item_tax_amt,billed_product.disc_amount,product.tokengroup,billed_product.sales_type,product.token,billed_product.price,billed_product.sgst_tax,billed_product.cgst_tax from billed_product,product where billed_product.bill_id=@bill_id and billed_product.pr_id=product.pr_id  ", dcon))
                    {
                        selectcmd.Parameters.AddWithValue("@bill_id", Class1.bill_id);

                        selectcmd.ExecuteNonQuery();
                        SQLiteDataAdapter selectda = new SQLiteDataAdapter(selectcmd);


                        DataTable selectdt = new DataTable();
                        selectda.Fill(selectdt);





                        SQLiteCommand cmd;
                        cmd = dcon.CreateCommand();
                        cmd.CommandType = CommandType.Text;
                        // Has rows only when some line's product has a tokengroup other than '0'.
                        // Only the row count is used, to decide whether the token counter is read.
                        cmd.CommandText = "select tokengroup,token from product,billed_product where billed_product.pr_id =product.pr_id and product.tokengroup!='0' and billed_product.bill_id=@bill_id  GROUP by(tokengroup)";
                        cmd.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        cmd.ExecuteNonQuery();
                        SQLiteDataAdapter dadsel = new SQLiteDataAdapter(cmd);


                        DataTable dtgsel = new DataTable();
                        dadsel.Fill(dtgsel);


                        SQLiteCommand cmd2 = dcon.CreateCommand();
                        cmd2.CommandType = CommandType.Text;
                        // Distinct hsn_code values stored on billed_product itself rather than on
                        // product. The per-line code test below uses this to skip code rows when
                        // every line carries code 0.
                        cmd2.CommandText = "select DISTINCT(hsn_code) from billed_product where bill_id=@bill_id";
                        cmd2.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        cmd2.ExecuteNonQuery();
                        SQLiteDataAdapter dadsel2 = new SQLiteDataAdapter(cmd2);


                        DataTable dtgsel2 = new DataTable();
                        dadsel2.Fill(dtgsel2);



                        // Settings pass: works out the token number, the HSN mode and the code
                        // label before anything is drawn.
                        if (isRepeated == 0)
                        {
                            if (dtgsel.Rows.Count >= 1)
                            {
                                var settinglist = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                                foreach (var item2 in settinglist)
                                {
                                    // The counter is read once for each settings entry of type
                                    // token, so duplicate entries repeat the same lookup and give
                                    // the same result.
                                    if (item2.setting_type.ToString() == "token")
                                    {

                                        SQLiteCommand cmd11 = new SQLiteCommand("SELECT setting_access FROM application_setting where setting_name='TOKEN_COUNT'", dcon);
                                        cmd11.ExecuteNonQuery();
                                        SQLiteDataAdapter dadsel11 = new SQLiteDataAdapter(cmd11);


                                        DataTable dtgsel11 = new DataTable();
                                        dadsel11.Fill(dtgsel11);

                                        // A blank or 0 counter starts the token at 1; otherwise
                                        // the token is one more than the stored value, e.g. 41
                                        // gives 42. Rows[0] assumes a TOKEN_COUNT row exists.
                                        if (dtgsel11.Rows[0][0].ToString() == "" || dtgsel11.Rows[0][0].ToString() == "0")
                                        {
                                            token_no = 1;
                                        }
                                        else
                                        {
                                            token_no = Convert.ToInt32(dtgsel11.Rows[0][0]) + 1;
                                        }
                                    }
                                }
                            }

                            // Only the presence of an entry matters here: any HSN entry sets hsn
                            // and any HSN_SAC entry sets the SAC label, whatever the entry's
                            // access value.
                            var settinglist2 = JsonConvert.DeserializeObject<List<Settings>>(setting_list);

                            foreach (var item4 in settinglist2)
                            {
                                if (item4.setting_type.ToString() == "HSN")
                                {

                                    hsn = 1;

                                }
                                if (item4.setting_type.ToString() == "HSN_SAC")
                                {
                                    HSN_SAC = "SAC code";
                                }
                            }
                            // Falls back to HSN code only while the field is still empty, so a
                            // label set during an earlier print on this instance is kept.
                            if (HSN_SAC == "")
                            {
                                HSN_SAC = "HSN code";
                            }
                        }
                        if (isRepeated == 0)
                        {

                            // Drawing starts 10 units from the top. Each block below draws at the
                            // current height and then moves the cursor down.
                            height = 10;
                            // Horizontal alignment
                            StringFormat center = new StringFormat();
                            // Used with a point, this centers each string on the given x; for
                            // example, the outlet lines are centered on x 140.
                            center.Alignment = StringAlignment.Center;

                            StringFormat right = new StringFormat();
                            right.Alignment = StringAlignment.Near;



                            Pen black_pen = new Pen(Color.Black, 1);
                            RectangleF rect1 = new RectangleF(15, height, 100, 30);
                            RectangleF rect2 = new RectangleF(240, height, 100, 30);


                            height += 5;
                            // The title is left-aligned at x 98, not centered.
                            e.Graphics.DrawString("ORDER RECEIPT", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 98, height);
                            height += 15;



                            // Each outlet line is printed only when it is non-empty and takes 12
                            // units. GSTIN, CIN, website and landline are also skipped when their
                            // value is 0.
                            if (outlet_seldt.Rows[0][0].ToString() != "")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][0].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 140, height, center);
                                height += 12;
                            }

                            if (outlet_seldt.Rows[0][1].ToString() != "")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][1].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 140, height, center);
                                height += 12;
                            }


                            if (outlet_seldt.Rows[0][5].ToString() != "")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][5].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 140, height, center);
                                height += 12;
                            }
                            if (outlet_seldt.Rows[0][6].ToString() != "")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][6].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 140, height, center);
                                height += 12;
                            }

                            if (outlet_seldt.Rows[0][4].ToString() != "" && outlet_seldt.Rows[0][4].ToString() != "0")
                            {
                                e.Graphics.DrawString("GSTIN : ", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 60, height);
                                e.Graphics.DrawString(outlet_seldt.Rows[0][4].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 110, height);
                                height += 12;
                            }

                            if (outlet_seldt.Rows[0][8].ToString() != "" && outlet_seldt.Rows[0][8].ToString() != "0")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][8].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 40, height);
                                height += 12;
                            }

                            // Website and landline share one row: the website starts at x 10, the
                            // landline is centered on x 235, and neither moves height. The 15
                            // units added after them cover that row.
                            if (outlet_seldt.Rows[0][7].ToString() != "" && outlet_seldt.Rows[0][7].ToString() != "0")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][7].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 10, height);

                            }

                            if (outlet_seldt.Rows[0][2].ToString() != "" && outlet_seldt.Rows[0][2].ToString() != "0")
                            {
                                e.Graphics.DrawString(outlet_seldt.Rows[0][2].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 235, height, center);
                            }

                            height += 15;
                            // Separator rules run from x 5 to 275, the width used by every row.
                            PointF firstPoint = new PointF(5, height);
                            PointF secondPoint = new PointF(275, height);
                            e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);
                            height += 5;

                            // The order number comes from bill_no and the date from bill_date,
                            // which the query has already formatted as dd-mm-yyyy.
                            e.Graphics.DrawString("Order No:", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 5, height);
                            e.Graphics.DrawString(seldt.Rows[0][2].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 120, height, center);

                            e.Graphics.DrawString("Date:", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 185, height);
                            e.Graphics.DrawString(seldt.Rows[0][3].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 245, height, center);

                            height += 15;
                            var settinglist4 = JsonConvert.DeserializeObject<List<Settings>>(setting_list);

                            // For the user_code entry, access 1 labels the user id as Supplier No
                            // and access 2 as Cashier No; any other value prints the id with no
                            // label. If there is no user_code entry, the id is not printed.
                            foreach (var item2 in settinglist4)
                            {
                                if (item2.setting_name.ToString() == "user_code")
                                {

                                    if (item2.setting_access.ToString() == "1")
                                    {
                                        e.Graphics.DrawString("Supplier No:", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 5, height);
                                    }
                                    else if (item2.setting_access.ToString() == "2")
                                    {
                                        e.Graphics.DrawString("Cashier No:", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 5, height);
                                    }



                                    // Column 61 of the header, user_id.
                                    e.Graphics.DrawString(seldt.Rows[0][61].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 130, height);

                                }

                            }

                            // Time shares the row with the user caption and is centered on x 250.
                            e.Graphics.DrawString("Time:", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 185, height);
                            e.Graphics.DrawString(seldt.Rows[0][4].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 250, height, center);


                            height += 15;
                            firstPoint = new PointF(5, height);
                            secondPoint = new PointF(275, height);
                            e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);
                            height += 5;

                            // The name is clipped to a 140-by-10 box, so a long name stays on one
                            // line and does not run into the delivery caption at x 145.
                            var rect5 = new RectangleF(5, height, 140, 10);
                            e.Graphics.DrawString("Name  :" + seldt.Rows[0][32].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, rect5);

                            e.Graphics.DrawString("Delivery Date & Time:", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 145, height);


                            height += 15;

                            e.Graphics.DrawString("Phone :" + seldt.Rows[0][33].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 5, height);
                       // Delivery date and time from header columns 47 and 48, joined with a
                       // slash.
                       e.Graphics.DrawString(seldt.Rows[0][47].ToString() + "/" + seldt.Rows[0][48].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 145, height);
                            height += 15;

                            firstPoint = new PointF(5, height);
                            secondPoint = new PointF(275, height);
                            e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);

                            start_point1 = new PointF(170, height);
                            start_point2 = new PointF(210, height);
                            start_point3 = new PointF(237, height);



                            height += 5;
                            // Column headings are centered on 190, 225 and 260; the values under
                            // them are right-aligned to 210, 235 and 275.
                            e.Graphics.DrawString("Item", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 20, height, center);
                            e.Graphics.DrawString("Basic", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 190, height, center);
                            e.Graphics.DrawString("Qty", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 225, height, center);
                            e.Graphics.DrawString("Total", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 260, height, center);

                            height += 15;
                            firstPoint = new PointF(5, height);
                            secondPoint = new PointF(275, height);
                            e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);
                            height += 5;


                            // r is the item name box, 175 wide and 25 high, so a long name wraps
                            // to a second line. It is moved down to the new height after each
                            // line.
                            Rectangle r = new Rectangle(5, height, 175, 25);
                            Rectangle r1 = new Rectangle(55, height + 10, 150, 25);

                            // With DirectionRightToLeft and a point, the string ends at the given
                            // x, which right-aligns numbers on that edge. The captions below are
                            // written with the colon or period first because right-to-left layout
                            // places that character at the right-hand end.
                            StringFormat textDirection = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                            for (int i = 0; i < selectdt.Rows.Count; i++)
                            {

                                // TAKE AWAY lines are not drawn and take no height, but they still
                                // reach the totals below.
                                if (selectdt.Rows[i][0].ToString() != "TAKE AWAY")
                                {

                                    string str = selectdt.Rows[i][0].ToString();


                                    // The width is measured in a 16-point font, not the 7 points
                                    // the name is drawn in. Up to 360 counts as a one-line name;
                                    // wider names get extra space below.
                                    Font font = new Font("DejaVu Sans Mono", 16);
                                    SizeF sf = new SizeF();
                                    sf = e.Graphics.MeasureString(str, font);
                                    // The name wraps inside r. Basic rate, quantity and price
                                    // (column 13) are right-aligned to 210, 235 and 275.
                                    e.Graphics.DrawString(selectdt.Rows[i][0].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, r);
                                    e.Graphics.DrawString(selectdt.Rows[i][2].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 210, height, textDirection);
                                    e.Graphics.DrawString(selectdt.Rows[i][1].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 235, height, textDirection);
                                    e.Graphics.DrawString(selectdt.Rows[i][13].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    // With hsn 0, each coded line gets a small 4-point row showing
                                    // its code and its two rates. With hsn 1, only spacing is
                                    // added here and the code is printed once under the totals.
                                    if(hsn==0)
                                    {
                                        // Skipped only when the bill's single distinct hsn_code is
                                        // 0. dtgsel2 has at least one row whenever selectdt does,
                                        // because both read this bill's billed_product rows.
                                        if (dtgsel2.Rows.Count > 1 || dtgsel2.Rows[0][0].ToString() != "0")
                                        {
                                        // A line whose product code is 0 gets no code row, only 10
                                        // units of spacing.
                                        if (selectdt.Rows[i][4].ToString() != "0")
                                        {
                                            // For a one-line name the code row sits 13 units below
                                            // the top of the name; for a wrapped name it sits 25
                                            // below, clearing the second line.
                                            if (sf.Width <= 360)
                                            {

                                                r1 = new Rectangle(30, height + 13, 150, 25);
                                                e.Graphics.DrawString(HSN_SAC + ":", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, r1);
                                                e.Graphics.DrawString("CGST :", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 165, height + 13);
                                                e.Graphics.DrawString("SGST :", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 220, height + 13);
                                                r1 = new Rectangle(80, height + 13, 150, 25);


                                                // The cursor moves down to the code row so the rates
                                                // line up with it, then 15 more, then 5 after the
                                                // block. A one-line coded item therefore takes
                                                // 14+15+5 = 34 units and a wrapped one 25+15+5 = 45.
                                                height += 14;

                                                // The code value sits at x 80, after the label at x
                                                // 30.
                                                e.Graphics.DrawString(selectdt.Rows[i][4].ToString(), new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, r1);

                                                // Rates come from sgst_tax and cgst_tax (columns 14
                                                // and 15), with a percent sign appended.
                                                e.Graphics.DrawString(selectdt.Rows[i][14].ToString() + "%", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 195, height);


                                                e.Graphics.DrawString(selectdt.Rows[i][15].ToString() + "%", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 254, height);

                                                height += 15;
                                            }
                                            else
                                            {
                                                r1 = new Rectangle(30, height + 25, 150, 25);
                                                e.Graphics.DrawString(HSN_SAC + ":", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, r1);
                                                e.Graphics.DrawString("CGST :", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 165, height + 25);
                                                e.Graphics.DrawString("SGST :", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 220, height + 25);
                                                r1 = new Rectangle(80, height + 25, 150, 25);


                                                height += 25;

                                                e.Graphics.DrawString(selectdt.Rows[i][4].ToString(), new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, r1);

                                                e.Graphics.DrawString(selectdt.Rows[i][14].ToString() + "%", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 195, height);


                                                e.Graphics.DrawString(selectdt.Rows[i][15].ToString() + "%", new Font("DejaVu Sans Mono", 4, FontStyle.Bold), Brushes.Black, 254, height);

                                                height += 15;
                                            }

                                            end_point1 = new PointF(170, height);
                                            end_point2 = new PointF(210, height);
                                            end_point3 = new PointF(237, height);



                                            height += 5;
                                        }
                                        else
                                        {
                                            height += 10;
                                        }
                                    }
                                    else
                                    {
                                        height += 10;
                                    }
                                    }
                                    else
                                    {
                                        // In HSN mode a one-line item takes 20 units and a wrapped
                                        // one 30.
                                        if (sf.Width <= 360)
                                        {

                                            height += 20;
                                        }
                                        else
                                        {
                                            height += 30;
                                        }
                                    }
                                   
                                }
                                // Totals are summed for every row, whether it was drawn or not.
                                r = new Rectangle(5, height, 175, 25);
                                // tot_taxable adds the line price from column 13, not
                                // item_taxable_amt.
                                tot_taxable += Convert.ToDouble(selectdt.Rows[i][13]);
                                // Buckets match the rate text exactly, so only 5, 12 and 18 are
                                // split out. A line whose rate is any other text, such as 28 or
                                // 5.0, still counts in tax_amt but gets no split rows.
                                if (selectdt.Rows[i][5].ToString() == "5")
                                {
                                    sgst5 += Convert.ToDouble(selectdt.Rows[i][6]);
                                    cgst5 += Convert.ToDouble(selectdt.Rows[i][7]);
                                }
                                else if (selectdt.Rows[i][5].ToString() == "12")
                                {
                                    sgst12 += Convert.ToDouble(selectdt.Rows[i][6]);
                                    cgst12 += Convert.ToDouble(selectdt.Rows[i][7]);
                                }
                                else if (selectdt.Rows[i][5].ToString() == "18")
                                {
                                    sgst18 += Convert.ToDouble(selectdt.Rows[i][6]);
                                    cgst18 += Convert.ToDouble(selectdt.Rows[i][7]);
                                }
                                tax_amt += Convert.ToDouble(selectdt.Rows[i][8]);
                                discount_amt += Convert.ToDouble(selectdt.Rows[i][9]);
                                // Lines sold as FREE, in any letter case, add their
                                // item_taxable_amt to offer_amount and their name to freeItems.
                                if (selectdt.Rows[i][11].ToString().ToUpper() == "FREE")
                                {
                                    offer_amount += Convert.ToDouble(selectdt.Rows[i][3]);
                                    freeItems.Append(selectdt.Rows[i][0].ToString() + ",");
                                }

                            }

                            // Example: prices 500, discount 50, tax 22.4 and no free items give
                            // 500 - 50 + 22.4 - 0 = 472.4, which prints below as 472.
                            grand_total = (tot_taxable - discount_amt) + (tax_amt) - offer_amount;
                            firstPoint = new PointF(5, height);
                            secondPoint = new PointF(275, height);
                            e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);
                            // Totals block: captions end at x 175 and amounts at x 275, with 12
                            // units per row.
                            e.Graphics.DrawString(": Total ", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                            // '#.##' drops trailing zeros and the leading zero, and prints nothing
                            // for 0; for example, 250.50 shows as 250.5.
                            e.Graphics.DrawString(tot_taxable.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                            height += 12;

                            // The Discount and Taxable Amount rows appear only when the summed
                            // discount is non-zero.
                            if (discount_amt.ToString() != "0" && discount_amt.ToString() != "")
                            {
                                e.Graphics.DrawString(": Discount ", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                e.Graphics.DrawString(discount_amt.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                height += 12;

                                // Example: 500 - 50 = 450, printed as Taxable Amount only when at
                                // least one of the 5, 12 or 18 buckets has tax.
                                amt_aftr_disc = (tot_taxable - discount_amt);
                                if (sgst5.ToString() != "" && sgst5.ToString() != "0" || sgst12.ToString() != "" && sgst12.ToString() != "0" || sgst18.ToString() != "" && sgst18.ToString() != "0")
                                {
                                    e.Graphics.DrawString(": Taxable Amount", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(amt_aftr_disc.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;
                                }

                            }


                            // Each bucket prints two rows when its sgst sum is non-zero; each
                            // caption shows half the bucket rate, such as 2.5% for the 5 bucket.
                            if (sgst5.ToString() != "" && sgst5.ToString() != "0")
                            {
                                // Below 1, '#.##' drops the leading zero, so a 0 is prefixed: 0.45
                                // formats as .45 and prints as 0.45. The sgst sum alone decides
                                // this for both rows of the bucket.
                                if (sgst5 < 1)
                                {

                                    e.Graphics.DrawString(":(CGST(2.5%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString("0" + sgst5.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;



                                    e.Graphics.DrawString(":(SGST(2.5%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString("0" + cgst5.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;
                                }
                                else
                                {
                                    e.Graphics.DrawString(":(CGST(2.5%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(sgst5.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;



                                    e.Graphics.DrawString(":(SGST(2.5%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(cgst5.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;

                                }
                            }

                            // Same layout as the 5 bucket, with 6% halves for the 12 bucket.
                            if (sgst12.ToString() != "" && sgst12.ToString() != "0")
                            {
                                if (sgst12 < 1)
                                {
                                    e.Graphics.DrawString(":(CGST(6%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString("0" + sgst12.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;



                                    e.Graphics.DrawString(":(SGST(6%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString("0" + cgst12.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;
                                }
                                else
                                {
                                    e.Graphics.DrawString(":(CGST(6%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(sgst12.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;



                                    e.Graphics.DrawString(":(SGST(6%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(cgst12.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;
                                }

                            }

                            // Same layout again for the 18 bucket, with 9% halves.
                            if (sgst18.ToString() != "" && sgst18.ToString() != "0")
                            {

                                if (sgst18 < 1)
                                {
                                    e.Graphics.DrawString(":(CGST(9%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString("0" + sgst18.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;



                                    e.Graphics.DrawString(":(SGST(9%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString("0" + cgst18.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;
                                }
                                else
                                {
                                    e.Graphics.DrawString(":(CGST(9%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(sgst18.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;



                                    e.Graphics.DrawString(":(SGST(9%", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                                    e.Graphics.DrawString(cgst18.ToString("#.##"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                    height += 12;
                                }

                            }
                            // The offered-items text wraps in a box 200 units wide starting at x
                            // 90.
                            var rect4 = new RectangleF(90, height, 200, 25);
                            // Drawn only when a FREE line exists. The amount uses default number
                            // formatting, not '#.##'.
                            if (offer_amount != 0)
                            {
                                e.Graphics.DrawString(":Offered Price", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);

                                e.Graphics.DrawString(offer_amount.ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                                height += 12;
                                rect4 = new RectangleF(90, height, 200, 25);
                                e.Graphics.DrawString("Offered Items : ", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 20, height);

                                // The list keeps the trailing comma added by the loop.
                                e.Graphics.DrawString(" " + freeItems.ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, rect4);


                            }

                            // '#' rounds the grand total to a whole number and prints nothing when
                            // it is 0.
                            e.Graphics.DrawString(":Grand Total", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);

                            e.Graphics.DrawString(grand_total.ToString("#"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);


                            height += 17;

                            // The advance is printed exactly as stored in advance_amount, with no
                            // formatting.
                            e.Graphics.DrawString(":Advance Paid", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                            e.Graphics.DrawString(seldt.Rows[0][14].ToString(), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                            height += 12;

                            // The balance is read from balance_amount, not computed from the grand
                            // total and the advance. '#' rounds it to whole units and leaves 0
                            // blank.
                            Double balance = Convert.ToDouble(seldt.Rows[0][15]);
                            e.Graphics.DrawString(":Balance Amount", new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 175, height, textDirection);
                            e.Graphics.DrawString(balance.ToString("#"), new Font("DejaVu Sans Mono", 7, FontStyle.Bold), Brushes.Black, 275, height, textDirection);
                            // Leaves 25 units of space before the closing rule.
                            height += 25;

                            firstPoint = new PointF(5, height);
                            secondPoint = new PointF(275, height);
                            e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);


                            // In HSN mode only the first line's code is printed, once, in 8 points
                            // with a rule below it. If the first line's code is 0, nothing is
                            // printed here.
                            if (hsn == 1)
                            {
                                if (selectdt.Rows[0][4].ToString()!="0")
                                {
                                    e.Graphics.DrawString(HSN_SAC + ":" + selectdt.Rows[0][4].ToString(), new Font("DejaVu Sans Mono", 8, FontStyle.Bold), Brushes.Black, 85, height);
                                    height += 15;
                                    firstPoint = new PointF(5, height);
                                    secondPoint = new PointF(275, height);
                                    e.Graphics.DrawLine(black_pen, firstPoint, secondPoint);
                                }
                            }
                            height += 10;

                            // 12-point closing line, right-aligned to x 200.
                            e.Graphics.DrawString(".Thank You", new Font("DejaVu Sans Mono", 12, FontStyle.Bold), Brushes.Black, 200, height, textDirection);


                            // Clears every running sum and the cursor so the next page or print on
                            // this instance starts from zero; hsn and HSN_SAC are not cleared.
                            freeItems.Clear();
                            offer_amount = 0;
                            grand_total = 0;
                            tot_taxable = 0;
                            tax_amt = 0;
                            discount_amt = 0;
                            amt_aftr_disc = 0;

                            cgst5 = 0;
                            sgst5 = 0;
                            cgst12 = 0;
                            sgst12 = 0;
                            cgst18 = 0;
                            sgst18 =
                       0;
                            height = 0;



                        }
                    }

                }
            }
        }
    }
}
