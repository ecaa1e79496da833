/*
 * Prints a one-page tax receipt for the bill whose id is in Class1.bill_id and sends it straight
 * to the printer named by Class1.DefaultPrinter. print_call attaches print_Receipt to the
 * document's PrintPage event and starts printing. print_Receipt then reads from the SQLite
 * database named by the "localdatabase" connection string: the outlet header, the bill row and the
 * bill's items. Together with the settings JSON in setting_list, these decide what is drawn.
 * Everything is drawn from top to bottom by moving the height field down, while item totals and
 * tax buckets build up in fields that are zeroed once the page is done. setting_list must be
 * assigned before print_call runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Advance_Credit_Order
{
    /// <summary>
    /// Holds the print objects plus the running layout cursor and money totals. The totals are
    /// instance fields rather than locals, so one CReceipt carries state from the item loop to the
    /// summary block and, for the fields left unreset, into later prints.
    /// </summary>
    internal class CReceipt
    {

        #region declarations
        /// <summary>
        /// The preview dialog is given prntdoc in print_call, but that method calls prntdoc.Print()
        /// directly, so output goes to the printer without a preview.
        /// </summary>
        PrintPreviewDialog prntprvw = new PrintPreviewDialog();
        PrintDocument prntdoc = new PrintDocument();
        PrinterSettings ps = new PrinterSettings();

        /// <summary>
        /// Expected to hold a JSON array of Settings objects. print_Receipt deserializes it three
        /// times and reads setting_type, setting_name and setting_access. Those values decide token
        /// numbering, the HSN or SAC label, per-item or single HSN display, and the Supplier or
        /// Cashier label.
        /// </summary>
        public string setting_list;
        public int tokenyes = 0;
        public int tokenno = 0;
     /// <summary>
     /// height is the vertical cursor in page units. Each element is drawn at the current height,
     /// which is then advanced, and it is set back to 0 at the end of print_Receipt. discount_amt
     /// sums the disc_amount column (index 9) over every item row.
     /// </summary>
     int height = 0; double discount_amt = 0;
        /// <summary>
        /// Sums the billed price column (index 13) over every item row, including TAKE AWAY rows
        /// that are not drawn. It is the figure printed as Total.
        /// </summary>
        double tot_taxable = 0;
        /// <summary>
        /// The 5, 12 and 18 pairs collect sgst_tax_amount (index 6) and cgst_tax_amount (index 7)
        /// of items whose tax_percentage text is exactly "5", "12" or "18". Items at any other rate
        /// still add to tax_amt but get no breakdown line. grand_total is worked out once after the
        /// item loop.
        /// </summary>
        double sgst5 = 0, cgst5 = 0, sgst12 = 0, cgst12 = 0, sgst18 = 0, cgst18 = 0, tax_amt = 0, grand_total = 0;
        /// <summary>
        /// Both drawing blocks in print_Receipt run only while this is 0.
        /// </summary>
        int isRepeated = 0;

        int isRate = 0;
        /// <summary>
        /// token_no becomes TOKEN_COUNT plus one when the bill has token-group items and a "token"
        /// setting exists. offer_amount sums item_taxable_amt (index 3) of items sold as FREE and
        /// is subtracted from the grand total.
        /// </summary>
        int token_no = 0; double offer_amount = 0;
        /// <summary>
        /// Set to 1 when any setting has type "HSN". In that case items get no per-item
        /// HSN/CGST/SGST line, and one HSN line from the first item is printed under the totals
        /// instead. It is not reset at the end of print_Receipt.
        /// </summary>
        int hsn = 0;
        /// <summary>
        /// amt_aftr_disc is total minus discount, shown only when there is a discount and some SGST
        /// bucket is non-zero. HSN_SAC is the label placed before HSN codes: "SAC code" when an
        /// HSN_SAC setting exists, otherwise "HSN code". It keeps its value between prints on the
        /// same instance.
        /// </summary>
        double amt_aftr_disc = 0; string HSN_SAC = string.Empty;
        string declaration = string.Empty;
        PointF start_point1 = new PointF(170, 152); PointF start_point2 = new PointF(210, 152);
        PointF start_point3 = new PointF(250, 152); PointF end_point1 = new PointF(170, 152);
        PointF end_point2 = new PointF(210, 152);
        PointF end_point3 = new PointF(250, 152);
        /// <summary>
        /// Collects the names of FREE items, each followed by a comma, e.g. "Cake,Candle,". It is
        /// printed under Offered Items and cleared at the end of the page.
        /// </summary>
        StringBuilder freeItems = new StringBuilder();
        #endregion
        #region print_call

        /// <summary>
        /// Adds print_Receipt as the PrintPage handler, switches to a controller that shows no
        /// progress dialog, picks the printer and prints. The handler is added on every call, so
        /// calling print_call again on the same instance subscribes print_Receipt once more.
        /// </summary>
        public void print_call()
        {
            prntdoc.PrintPage += new PrintPageEventHandler(print_Receipt);
            prntprvw.Document = prntdoc;
            prntprvw.WindowState = FormWindowState.Maximized;


            // StandardPrintController prints without the "printing page" status dialog that
            // PrintDocument shows by default.
            System.Drawing.Printing.PrintController printController = new System.Drawing.Printing.StandardPrintController();
            prntdoc.PrintController = printController;

            // The printer name must be set before Print(), which raises PrintPage and so runs
            // print_Receipt to draw the page.
            prntdoc.PrinterSettings.PrinterName = Class1.DefaultPrinter;
            prntdoc.Print();

        }
        #endregion
        #region printercodes
        /// <summary>
        /// Draws the whole receipt in a single PrintPage call. e.HasMorePages is never set, so
        /// everything goes on one page however many items the bill has. The layout assumes a page
        /// about 280 units wide, since divider lines run from x=5 to x=275.
        /// </summary>
        public void print_Receipt(object sender, PrintPageEventArgs e)
        {

            // The connection is opened once and shared by every query below, including the
            // declaration lookup near the end, and is disposed when the using block exits.
            using (SQLiteConnection cnn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                cnn.Close();
                cnn.Open();
                SQLiteCommand cmd4 = cnn.CreateCommand();
                cmd4.CommandType = CommandType.Text;
                // Only row 0 is used, and fields are read by position: 0 branch_title, 1 org_name,
                // 2 land_no, 4 gstin_no, 5 address1, 6 address2, 7 website_name, 8 cin_no.
                // Reordering this select list changes what the header prints. An empty table makes
                // Rows[0] throw.
                cmd4.CommandText = @"select branch_title,org_name,land_no,mobile,gstin_no,address1,address2,website_name,cin_no from outlet_deatils";
                cmd4.ExecuteNonQuery();
                SQLiteDataAdapter da4 = new SQLiteDataAdapter(cmd4);
                DataTable dt4 = new DataTable();
                da4.Fill(dt4);
                // The bill row is read by position later: 6 invoice_no, 7 invoice_date (already
                // turned into dd-mm-YYYY by strftime), 8 invoice_time and 61 user_id. Adding or
                // removing a column before user_id shifts these indexes.
                string order_billdetail = @"select bill_id,bno,bill_no,strftime('%d-%m-%Y',bill_date) as bill_date ,bill_time,in_no,invoice_no,strftime('%d-%m-%Y',invoice_date) as invoice_date,invoice_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,credit_cust_name,credit_cust_phone,cust_name,cust_phone,cust_gst,album_no,shape,remarks,ord_taken_by,edit_date,edit_time,ord_edited_by,disc_given_by,disc_given_to,nc_cust_name,nc_cust_phone,nc_approved_by,strftime('%d-%m-%Y',delivery_date) as delivery_date,delivery_time,delivery_day,delivery_mode,picked_up_name,picked_up_id,msg,ord_remarks,stlmnt_date,stlmnt_status,refunded_date,refunded_amt,re_print,sync_status,user_id,branch,status,order_type from product_billdetail WHERE bill_id=@bill_id";
                using (SQLiteCommand command = new SQLiteCommand(order_billdetail, cnn))
                {
                    command.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                    SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(command);
                    DataTable dataTable = new DataTable();
                    dataAdapter.Fill(dataTable);
                    // Item rows joined to product on pr_id. Positions used below are 0 name, 1
                    // quantity, 2 basic_rate, 3 item_taxable_amt, 4 hsn_code from product, 5
                    // tax_percentage, 6 and 7 the SGST and CGST amounts, 8 item tax, 9 discount,
                    // 11 sales_type, 13 price, and 14 and 15 the SGST and CGST rates.
                    using (SQLiteCommand cmd1 = new SQLiteCommand("SELECT billed_product.product_name,billed_product.quantity,billed_product.basic_rate,billed_product.item_taxable_amt,product.hsn_code,billed_product.tax_percentage,billed_product.sgst_tax_amount,billed_product.cgst_tax_amount,billed_product.item_tax_amt,billed_product.disc_amount,product.tokengroup,billed_product.sales_type,product.token,billed_product.price,billed_product.sgst_tax,billed_product.cgst_tax from billed_product,product where billed_product.bill_id=@bill_id and billed_product.pr_id=product.pr_id  ", cnn))
                    {
                        cmd1.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        cmd1.ExecuteNonQuery();
                        SQLiteDataAdapter da1 = new SQLiteDataAdapter(cmd1);
                        DataTable dt1 = new DataTable();
                        da1.Fill(dt1);

                        SQLiteCommand cmd2 = cnn.CreateCommand();
                        cmd2.CommandType = CommandType.Text;
                        // Gives one row per distinct non-zero token group among this bill's
                        // products. It only serves to decide whether a token number is worked out.
                        cmd2.CommandText = @"select tokengroup,token from product,billed_product where billed_product.pr_id =product.pr_id and product.tokengroup!='0' and billed_product.bill_id=@bill_id  GROUP by(tokengroup)";
                        cmd2.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        cmd2.ExecuteNonQuery();
                        SQLiteDataAdapter da2 = new SQLiteDataAdapter(cmd2);
                        DataTable dt2 = new DataTable();
                        da2.Fill(dt2);

                        SQLiteCommand cmd3 = cnn.CreateCommand();
                        cmd3.CommandType = CommandType.Text;
                        // Reads hsn_code from billed_product, not product, so it reflects the
                        // codes stored on the bill. It decides below whether per-item HSN lines
                        // are printed.
                        cmd3.CommandText = @"select DISTINCT(hsn_code) from billed_product where bill_id=@bill_id";
                        cmd3.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        cmd3.ExecuteNonQuery();
                        SQLiteDataAdapter da3 = new SQLiteDataAdapter(cmd3);
                        DataTable dt3 = new DataTable();
                        da3.Fill(dt3);

                        if (isRepeated == 0)
                        {
                            // A token number is only worked out when at least one billed product
                            // belongs to a non-zero token group.
                            if (dt2.Rows.Count >= 1)
                            {
                                List<Settings> objsmplsample1 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                                foreach (var single_token in objsmplsample1)
                                {

                                    if (single_token.setting_type.ToString() == "token")
                                    {
                                        // A blank or "0" TOKEN_COUNT gives token 1, otherwise the
                                        // stored count plus one, e.g. "7" gives 8. The query runs
                                        // once for each "token" entry in the settings and reads
                                        // only row 0.
                                        SQLiteCommand cmd = new SQLiteCommand("SELECT setting_access FROM application_setting where setting_name='TOKEN_COUNT'", cnn);
                                        cmd.ExecuteNonQuery();
                                        SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                                        DataTable dt = new DataTable();
                                        da.Fill(dt);
                                        if (dt.Rows[0][0].ToString() == "" || dt.Rows[0][0].ToString() == "0")
                                        {
                                            token_no = 1;
                                        }
                                        else
                                        {
                                            token_no = Convert.ToInt32(dt.Rows[0][0]) + 1;
                                        }
                                    }
                                }
                            }
                            //hsn
                            List<Settings> objsmplsample = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                            // Any setting of type "HSN" switches to the single HSN line, and any
                            // of type "HSN_SAC" changes the label to SAC. Both checks run on every
                            // entry, so the two settings can be active together.
                            foreach (var single_hsn in objsmplsample)
                            {
                                if (single_hsn.setting_type.ToString() == "HSN")
                                {
                                    hsn = 1;
                                }
                                // hsn_sac
                                if (single_hsn.setting_type.ToString() == "HSN_SAC")
                                {
                                    HSN_SAC = "SAC code";
                                }
                            }
                            // by default hsn_code printed
                            if (HSN_SAC == "")
                            {
                                HSN_SAC = "HSN code";
                            }


                        }
                        if (isRepeated == 0)
                        {
                            // Layout starts 10 units from the top. The rectangles rect1 and rect2
                            // are built but text is placed by coordinates.
                            height = 10;
                            StringFormat sfmt1 = new StringFormat();
                            sfmt1.Alignment = StringAlignment.Center;
                            StringFormat sfmt2 = new StringFormat();
                            sfmt2.Alignment = StringAlignment.Near;
                            // Create a new pen. 
                            Pen pen1 = new Pen(Color.Black, 1);
                            // Create a rectangle. 
                            RectangleF rect1 = new RectangleF(15, height, 100, 30);
                            height += 5;
                            // The "Tax Invoice" title appears only with the HSN label, so SAC
                            // receipts begin with the outlet name.
                            if (HSN_SAC == "HSN code")
                            {

                                e.Graphics.DrawString("Tax Invoice", new Font("Barnard", 9, FontStyle.Bold), Brushes.Black, 105, height);
                                height = height + 15;
                            }
                            RectangleF rect2 = new RectangleF(240, height, 100, 30);
                            // Each header field is drawn centred on x=140 by sfmt1, and only when
                            // non-empty. The 12-unit step is taken only for fields that are drawn,
                            // so missing fields leave no blank gap.
                            if (dt4.Rows[0][0].ToString() != "")
                            {
                                e.Graphics.DrawString(dt4.Rows[0][0].ToString(), new Font("Barnard", 8, FontStyle.Bold), Brushes.Black, 140, height, sfmt1);
                                height = height + 12;
                            }
                            if (dt4.Rows[0][1].ToString() != "")
                            {
                                e.Graphics.DrawString(dt4.Rows[0][1].ToString(), new Font("Barnard", 8, FontStyle.Bold), Brushes.Black, 140, height, sfmt1);
                                height = height + 12;
                            }
                            if (dt4.Rows[0][5].ToString() != "")
                            {
                                e.Graphics.DrawString(dt4.Rows[0][5].ToString(), new Font("Barnard", 7, FontStyle.Bold), Brushes.Black, 140, height, sfmt1);
                                height = height + 12;
                            }
                            if (dt4.Rows[0][6].ToString() != "")
                            {
                                e.Graphics.DrawString(dt4.Rows[0][6].ToString(), new Font("Barnard", 7, FontStyle.Bold), Brushes.Black, 140, height, sfmt1);
                                height = height + 12;
                            }
                            // GSTIN and, below, the cin_no, website and landline fields are also
                            // skipped when their text is "0".
                            if (dt4.Rows[0][4].ToString() != "" && dt4.Rows[0][4].ToString() != "0")
                            {
                                e.Graphics.DrawString("GSTIN : ", new Font("Barnard", 9, FontStyle.Bold), Brushes.Black, 60, height);
                                e.Graphics.DrawString(dt4.Rows[0][4].ToString(), new Font("Barnard", 8, FontStyle.Bold), Brushes.Black, 110, height);
                                height = height + 12;
                            }
                            if (dt4.Rows[0][8].ToString() != "" && dt4.Rows[0][8].ToString() != "0")
                            {



                                e.Graphics.DrawString(dt4.Rows[0][8].ToString(), new Font("Barnard", 8, FontStyle.Bold), Brushes.Black, 40, height);
                                height = height + 12;

                            }

                            // Website (left, x=10) and landline (centred on x=235) share one row.
                            // Neither advances height; the single +15 after them does.
                            if (dt4.Rows[0][7].ToString() != "" && dt4.Rows[0][7].ToString() != "0")
                            {
                                e.Graphics.DrawString(dt4.Rows[0][7].ToString(), new Font("Barnard", 8, FontStyle.Bold), Brushes.Black, 10, height);
                            }
                            if (dt4.Rows[0][2].ToString() != "" && dt4.Rows[0][2].ToString() != "0")
                            {
                                e.Graphics.DrawString(dt4.Rows[0][2].ToString(), new Font("Barnard", 8, FontStyle.Bold), Brushes.Black, 235, height, sfmt1);
                            }
                            height = height + 15;
                            PointF pointX = new PointF(5, height); PointF pointY = new PointF(275, height);
                            e.Graphics.DrawLine(pen1, pointX, pointY);
                            height = height + 5;
                            // Invoice number and date row, followed by a user row that also
                            // carries the invoice time at x=180.
                            e.Graphics.DrawString("Invoice No:", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 5, height);
                            e.Graphics.DrawString(dataTable.Rows[0][6].ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 120, height, sfmt1);
                            e.Graphics.DrawString("Date:", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 180, height);
                            e.Graphics.DrawString(dataTable.Rows[0][7].ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 245, height, sfmt1);
                            height = height + 15;

                            // For the user_code setting, access "1" labels the user as Supplier
                            // and "2" as Cashier. Any other value prints user_id (bill column 61)
                            // with no label. If no user_code setting exists, only the Time is
                            // shown on this row.
                            List<Settings> objsmplsample2 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                            foreach (var single_user in objsmplsample2)
                            {

                                if (single_user.setting_name.ToString() == "user_code")
                                {
                                    if (single_user.setting_access.ToString() == "1")
                                    {
                                        e.Graphics.DrawString("Supplier No:", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 5, height);
                                    }
                                    else if (single_user.setting_access.ToString() == "2")
                                    {
                                        e.Graphics.DrawString("Cashier No:", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 5, height);
                                    }
                                    e.Graphics.DrawString(dataTable.Rows[0][61].ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 130, height);
                                }
                            }

                            e.Graphics.DrawString("Time:", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 180, height);
                            e.Graphics.DrawString(dataTable.Rows[0][8].ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 250, height, sfmt1);
                            height = height + 15;
                            pointX = new PointF(5, height); pointY = new PointF(275, height);
                            e.Graphics.DrawLine(pen1, pointX, pointY);
                            start_point1 = new PointF(170, height); start_point2 = new PointF(210, height);
                            start_point3 = new PointF(237, height);
                            height = height + 5;
                            // Column headings. The amounts under Basic, Qty and Total are later
                            // drawn right-aligned at x=210, 235 and 275.
                            e.Graphics.DrawString("Item", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 20, height, sfmt1);
                            e.Graphics.DrawString("Basic", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 190, height, sfmt1);
                            e.Graphics.DrawString("Qty", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 225, height, sfmt1);
                            e.Graphics.DrawString("Total", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 260, height, sfmt1);
                            height = height + 15;
                            pointX = new PointF(5, height); pointY = new PointF(275, height);
                            e.Graphics.DrawLine(pen1, pointX, pointY);
                            height = height + 5;

                            // rtg is a 175×25 box for the item name, so long names wrap onto a
                            // second line instead of running into the Basic column. It is rebuilt
                            // at the new height after every row.
                            Rectangle rtg = new Rectangle(5, height, 175, 25);
                            Rectangle rthsn = new Rectangle(55, height + 10, 150, 25);

                            // With DirectionRightToLeft, text drawn at a point ends at that x,
                            // which right-aligns the amount columns. The summary labels begin with
                            // punctuation because this layout puts leading neutral characters at
                            // the right end: ": Total " appears as "Total :" and ".Thank You" as
                            // "Thank You.".
                            StringFormat strrigt = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                            for (int i = 0; i < dt1.Rows.Count; i++)
                            {
                                // TAKE AWAY rows are neither drawn nor given height, but the code
                                // after this if still adds them to all totals.
                                if (dt1.Rows[i][0].ToString() != "TAKE AWAY")
                                {
                                    string input1 = dt1.Rows[i][0].ToString();
                                    // Width is measured in 16-point Arial, though the name is
                                    // drawn in 8-point bold. The code uses 360 as the cutoff for
                                    // treating a name as wrapped to a second line inside rtg.
                                    Font font1 = new Font("Arial", 16);
                                    SizeF textSize1;
                                    textSize1 = new SizeF();
                                    textSize1 = e.Graphics.MeasureString(input1, font1);


                                    e.Graphics.DrawString(dt1.Rows[i][0].ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, rtg);
                                    e.Graphics.DrawString(dt1.Rows[i][2].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 210, height, strrigt);
                                    e.Graphics.DrawString(dt1.Rows[i][1].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 235, height, strrigt);
                                    e.Graphics.DrawString(dt1.Rows[i][13].ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    //hsn_sac
                                    if (hsn == 0)
                                    {
                                        // Per-item HSN details are printed when the bill has more
                                        // than one distinct HSN code or its only code is not "0".
                                        // An item whose own code is "0" just moves down 10 units.
                                        // If dt3 is empty, Rows[0] throws.
                                        if (dt3.Rows.Count > 1 || dt3.Rows[0][0].ToString() != "0")
                                        {
                                            if (dt1.Rows[i][4].ToString() != "0")
                                            {
                                                // Short name: labels go at h+13, values at h+14
                                                // beside them, and the cursor ends at h+34 after the
                                                // +15 and +5 steps. Long name: labels and values
                                                // share h+25 below the wrapped name, and the cursor
                                                // ends at h+45.
                                                if (textSize1.Width <= 360)
                                                {
                                                    rthsn = new Rectangle(30, height + 13, 150, 25);
                                                    // HSN label at x=30 with its value at x=80, and the
                                                    // "CGST :" and "SGST :" labels at 165 and 220 with
                                                    // their percentages at 195 and 254. Values are drawn
                                                    // on the row just set, so they sit beside their
                                                    // labels.
                                                    e.Graphics.DrawString(HSN_SAC + ":", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, rthsn);
                                                    e.Graphics.DrawString("CGST :", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 165, height + 13);
                                                    e.Graphics.DrawString("SGST :", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 220, height + 13);
                                                    rthsn = new Rectangle(80, height + 13, 150, 25);
                                                    height = height + 14;
                                                    e.Graphics.DrawString(dt1.Rows[i][4].ToString(), new Font("Arial", 6, FontStyle.Bold), Brushes.Black, rthsn);
                                                    e.Graphics.DrawString(dt1.Rows[i][14].ToString() + "%", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 195, height);
                                                    e.Graphics.DrawString(dt1.Rows[i][15].ToString() + "%", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 254, height);

                                                    height = height + 15;
                                                }

                                                else
                                                {
                                                    rthsn = new Rectangle(30, height + 25, 150, 25);
                                                    e.Graphics.DrawString(HSN_SAC + ":", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, rthsn);
                                                    e.Graphics.DrawString("CGST :", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 165, height + 25);
                                                    e.Graphics.DrawString("SGST :", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 220, height + 25);
                                                    rthsn = new Rectangle(80, height + 25, 150, 25);

                                                    height = height + 25;
                                                    e.Graphics.DrawString(dt1.Rows[i][4].ToString(), new Font("Arial", 6, FontStyle.Bold), Brushes.Black, rthsn);
                                                    e.Graphics.DrawString(dt1.Rows[i][14].ToString() + "%", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 195, height);
                                                    e.Graphics.DrawString(dt1.Rows[i][15].ToString() + "%", new Font("Arial", 6, FontStyle.Bold), Brushes.Black, 254, height);

                                                    height = height + 15;
                                                }
                                                // End points follow the bottom of the last item that
                                                // printed an HSN line.
                                                end_point1 = new PointF(170, height); end_point2 = new PointF(210, height);
                                                end_point3 = new PointF(237, height);
                                                height = height + 5;
                                            }
                                            else
                                            {
                                                height = height + 10;
                                            }
                                        }
                                        else
                                        {
                                            height = height + 10;
                                        }
                                    }
                                    else
                                    {
                                        // With the single-HSN setting, rows carry no detail line:
                                        // 20 units for one-line names, 30 when the name is treated
                                        // as wrapped.
                                        if (textSize1.Width <= 360)
                                        {
                                            height = height + 20;
                                        }
                                        else
                                        {
                                            height = height + 30;
                                        }
                                    }
                                }

                                rtg = new Rectangle(5, height, 175, 25);
                                tot_taxable = tot_taxable + Convert.ToDouble(dt1.Rows[i][13]);

                                // The rate is matched as text against "5", "12" and "18". A rate
                                // stored in any other text form falls into no bucket and gets no
                                // CGST/SGST summary lines.
                                if (dt1.Rows[i][5].ToString() == "5")
                                {
                                    sgst5 = sgst5 + Convert.ToDouble(dt1.Rows[i][6]);
                                    cgst5 = cgst5 + Convert.ToDouble(dt1.Rows[i][7]);
                                }
                                else if (dt1.Rows[i][5].ToString() == "12")
                                {
                                    sgst12 = sgst12 + Convert.ToDouble(dt1.Rows[i][6]);
                                    cgst12 = cgst12 + Convert.ToDouble(dt1.Rows[i][7]);
                                }
                                else if (dt1.Rows[i][5].ToString() == "18")
                                {
                                    sgst18 = sgst18 + Convert.ToDouble(dt1.Rows[i][6]);
                                    cgst18 = cgst18 + Convert.ToDouble(dt1.Rows[i][7]);
                                }

                                tax_amt = tax_amt + Convert.ToDouble(dt1.Rows[i][8]);
                                discount_amt = discount_amt + Convert.ToDouble(dt1.Rows[i][9]);
                                // sales_type is compared in upper case, so "free" and "Free" also
                                // count. These rows add item_taxable_amt to offer_amount and their
                                // name to freeItems.
                                if (dt1.Rows[i][11].ToString().ToUpper() == "FREE")
                                {
                                    offer_amount = offer_amount + Convert.ToDouble(dt1.Rows[i][3]);
                                    freeItems.Append(dt1.Rows[i][0].ToString() + ",");
                                }
                            }
                            // Example: prices 500, discounts 50, tax 45, free items 100 gives 500
                            // − 50 + 45 − 100 = 395.
                            grand_total = tot_taxable - discount_amt + tax_amt - offer_amount;
                            pointX = new PointF(5, height); pointY = new PointF(275, height);
                            e.Graphics.DrawLine(pen1, pointX, pointY);

                            e.Graphics.DrawString(": Total ", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                            // "#.##" shows up to two decimals and drops trailing zeros, e.g.
                            // 250.50 prints as "250.5" and 0 prints as an empty string.
                            e.Graphics.DrawString(tot_taxable.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                            height = height + 12;
                            // A double zero turns into "0", so a bill with no discount skips both
                            // the Discount and Taxable Amount rows.
                            if (discount_amt.ToString() != "0" && discount_amt.ToString() != "")
                            {

                                e.Graphics.DrawString(": Discount ", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                e.Graphics.DrawString(discount_amt.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                height = height + 12;
                                amt_aftr_disc = tot_taxable - discount_amt;
                                // Taxable Amount is shown only when at least one of the three SGST
                                // buckets is non-zero.
                                if ((sgst5.ToString() != "" && sgst5.ToString() != "0") || (sgst12.ToString() != "" && sgst12.ToString() != "0") || (sgst18.ToString() != "" && sgst18.ToString() != "0"))
                                {
                                    e.Graphics.DrawString(": Taxable Amount", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(amt_aftr_disc.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;

                                }
                            }
                            if (sgst5.ToString() != "" && sgst5.ToString() != "0")
                            {
                                // "#.##" prints 0.45 as ".45", so "0" is prepended for values
                                // under 1, giving "0.45". The test uses the SGST bucket only, and
                                // the same prefix is applied to both lines of the pair.
                                if (sgst5 < 1)
                                {
                                    e.Graphics.DrawString(":(CGST(2.5%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString("0" + sgst5.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                    e.Graphics.DrawString(":(SGST(2.5%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString("0" + cgst5.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                }
                                else
                                {
                                    e.Graphics.DrawString(":(CGST(2.5%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(sgst5.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                    e.Graphics.DrawString(":(SGST(2.5%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(cgst5.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                }
                            }
                            // Same two-line layout as the 5% block, for the 12% bucket.
                            if (sgst12.ToString() != "" && sgst12.ToString() != "0")
                            {
                                if (sgst12 < 1)
                                {
                                    e.Graphics.DrawString(":(CGST(6%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString("0" + sgst12.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                    e.Graphics.DrawString(":(SGST(6%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString("0" + cgst12.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                }
                                else
                                {
                                    e.Graphics.DrawString(":(CGST(6%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(sgst12.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                    e.Graphics.DrawString(":(SGST(6%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(cgst12.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                }
                            }

                            // Same two-line layout again, for the 18% bucket.
                            if (sgst18.ToString() != "" && sgst18.ToString() != "0")
                            {
                                if (sgst18 < 1)
                                {
                                    e.Graphics.DrawString(":(CGST(9%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString("0" + sgst18.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                    e.Graphics.DrawString(":(SGST(9%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString("0" + cgst18.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                }
                                else
                                {
                                    e.Graphics.DrawString(":(CGST(9%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(sgst18.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                    e.Graphics.DrawString(":(SGST(9%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                    e.Graphics.DrawString(cgst18.ToString("#.##"), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                    height = height + 12;
                                }
                            }

                            RectangleF ry = new RectangleF(90, height, 200, 25);
                            // The offer amount is printed with plain ToString, so it is not
                            // limited to two decimals. The free-item list goes in a 200×25 box at
                            // x=90, so it can wrap within that box.
                            if (offer_amount != 0)
                            {
                                e.Graphics.DrawString(":Offered Price", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 175, height, strrigt);
                                e.Graphics.DrawString(offer_amount.ToString(), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                                height = height + 12; ry = new RectangleF(90, height, 200, 25);
                                e.Graphics.DrawString("Offered Items : ", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 20, height);
                                e.Graphics.DrawString(" " + freeItems.ToString(), new Font("Arial", 7, FontStyle.Bold), Brushes.Black, ry);
                            }
                            height = height + 5;
                            // Create the second point. 
                            pointX = new PointF(5, height); pointY = new PointF(275, height);
                            e.Graphics.DrawLine(pen1, pointX, pointY);
                            // In single-HSN mode, only the first item's code is printed, and only
                            // when it is not "0". An item table with no rows makes Rows[0] throw.
                            if (hsn == 1)
                            {
                                if (dt1.Rows[0][4].ToString() != "0")
                                {
                                    e.Graphics.DrawString(HSN_SAC + ":" + dt1.Rows[0][4].ToString(), new Font("Segoe UI", 8, FontStyle.Bold), Brushes.Black, 100, height); height = height + 15;

                                    // Create the second point. 
                                    pointX = new PointF(5, height); pointY = new PointF(275, height);
                                    e.Graphics.DrawLine(pen1, pointX, pointY);
                                }
                            }
                            height = height + 5;
                            // The grand total uses the "#" format, which rounds to a whole number
                            // (395.6 becomes "396") and prints nothing for 0.
                            e.Graphics.DrawString(":Grand Total", new Font("Lucida Fax", 14, FontStyle.Bold), Brushes.Black, 210, height, strrigt);
                            e.Graphics.DrawString(grand_total.ToString("#"), new Font("Lucida Fax", 15, FontStyle.Bold), Brushes.Black, 275, height, strrigt);
                            height = height + 25;
                            // Create the second point. 
                            pointX = new PointF(5, height); pointY = new PointF(275, height);
                            e.Graphics.DrawLine(pen1, pointX, pointY);

                            // Prints the first active declaration text, if any. Any exception here
                            // is swallowed, so the receipt still ends with the thank-you line.
                            try
                            {
                                SQLiteCommand cmd5 = cnn.CreateCommand();
                                cmd5.CommandType = CommandType.Text;
                                cmd5.CommandText = @"select master_details from masters_creation where masters_status='declaration' and status='Active'";
                                cmd5.ExecuteNonQuery();
                                SQLiteDataAdapter da5 = new SQLiteDataAdapter(cmd5);
                                DataTable dt5 = new DataTable();
                                da5.Fill(dt5);
                                if ((dt5.Rows.Count) != 0)
                                {
                                    if (dt5.Rows[0][0].ToString() != "")
                                    {
                                        height = height + 5;
                                        e.Graphics.DrawString(dt5.Rows[0][0].ToString(), new Font("Lucida Fax", 6, FontStyle.Bold), Brushes.Black, 10, height);
                                    }
                                }
                            }
                            catch
                            {
                            }
                            height = height + 10;
                            e.Graphics.DrawString(".Thank You", new Font("Lucida Fax", 12, FontStyle.Bold), Brushes.Black, 200, height, strrigt);

                            // The totals are fields that only grow with +=. Zeroing them and
                            // height here stops a later print on this instance from adding onto
                            // this bill's sums. hsn, HSN_SAC and token_no are not reset.
                            freeItems.Clear();
                            offer_amount = 0; grand_total = 0; tot_taxable = 0; tax_amt = 0; discount_amt = 0;
                            amt_aftr_disc = 0; cgst5 = 0; sgst5 = 0; cgst12 = 0; sgst12 = 0; cgst18 = 0; sgst18 = 0;
                            height = 0;
                        }


                    }
                }
            }
        }
        #endregion

    }
}
