/*
 * Prints one sales bill from the local SQLite database as a narrow receipt, and can follow it with
 * kitchen token slips. print_call attaches an external page handler and print_Receipt to a single
 * PrintDocument and sends the job straight to Class1.DefaultPrinter. The printing system then
 * calls print_Receipt once per page for as long as it sets HasMorePages. Instance fields carry
 * state between those calls: isRepeated chooses between the invoice page and the token pages,
 * count steps through the bill's token groups, and token_no holds the number read from TOKEN_COUNT
 * on the invoice page and written back on the token pages. Class1.bill_id, setting_list and the
 * Class1 flags must be set before printing. Exceptions are appended to PrintErrorLog.txt and are
 * not thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.IO;

namespace PointOfSales
{
    /// <summary>
    /// Holds the print objects and the drawing state of one print job. All pages of a job must be
    /// drawn through the same instance, because the page handler keeps track of its position only
    /// in these fields.
    /// </summary>
    class CReceipt
    {
        PrintPreviewDialog prntprvw = new PrintPreviewDialog();
        PrintDocument prntdoc = new PrintDocument();
        PrinterSettings ps = new PrinterSettings();
        /// <summary>
        /// Must hold a JSON array that can be deserialized into List&lt;Settings&gt; before
        /// print_call runs, because every invoice page parses it. TOKEN, HSN_DISPLAY_OPTION and
        /// HSN_OR_SAC_DISPLAY_OPTION count as switched on as soon as their setting_name is present.
        /// Only SUPPLIER_OR_CASHIER_NO_DISPLAY also reads setting_access.
        /// </summary>
        public string setting_list;
        /// <summary>
        /// Becomes 1 when some item that is not named TAKE AWAY belongs to one of the bill's token
        /// groups. It returns to 0 only between token-group pages, so a value left over from
        /// earlier pages stays in effect until then.
        /// </summary>
        public int tokenyes = 0;
        /// <summary>
        /// Becomes 1 when an item's token group differs from one of the group rows. That happens as
        /// soon as the bill spans two groups, or has an item in group '0' next to a grouped one. It
        /// returns to 0 only between token-group pages.
        /// </summary>
        public int tokenno = 0;

        /// <summary>
        /// Running vertical position in page units. Each drawing step writes at height and then
        /// moves it down, so moving or removing a block shifts everything drawn below it.
        /// </summary>
        int height = 0;
        /// <summary>
        /// discount_amt, tot_taxable, the six rate buckets and tax_amt are only ever added to, once
        /// for each item row on the invoice page. Nothing in this class sets them back to zero,
        /// unlike grand_total, offer_amount and freeItems.
        /// </summary>
        double discount_amt = 0;
        double tot_taxable = 0;
        double sgst5 = 0.0;
        double cgst5 = 0.0;
        double sgst12 = 0.0;
        double cgst12 = 0.0;
        double sgst18 = 0.0;
        double cgst18 = 0.0;
        double tax_amt = 0.0;
        double grand_total = 0.0;
        /// <summary>
        /// 0 means the next PrintPage call draws the invoice, 1 means it draws a token slip. It is
        /// set to 1 only when the invoice page asks for more pages, and back to 0 when the last
        /// slip is done.
        /// </summary>
        int isRepeated = 0;
        /// <summary>
        /// Index into the token-group rows of the group whose slip comes next. It moves on by one
        /// after each group slip and returns to 0 at the end of the job.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Set to 1 on a group slip when any item of the bill is named TAKE AWAY, which adds the
        /// TAKE AWAY banner to that slip.
        /// </summary>
        int takeaway = 0;
        /// <summary>
        /// Token number for this bill. It is computed on the invoice page, printed on the invoice
        /// and on the slips, and written back to TOKEN_COUNT by the slips.
        /// </summary>
        int token_no = 0;
        /// <summary>
        /// On the invoice page, 1 when any item's product has token "1". On a group slip, the token
        /// value of the current group row. Under tokenflag 2 it decides whether slips are requested
        /// and whether a slip gets a number.
        /// </summary>
        int token = 0;
        double offer_amount = 0.0;
        /// <summary>
        /// Becomes 1 once HSN_DISPLAY_OPTION appears in the settings. The code is then printed once
        /// under the totals instead of on each item. This class never resets it.
        /// </summary>
        int hsn = 0;
        /// <summary>
        /// 1 when any item of the bill has sales_type PARCEL, compared case-insensitively. It
        /// selects the single parcel slip and is cleared only after that slip.
        /// </summary>
        int IsParcel = 0;
        /// <summary>
        /// Total after discount, printed as the Taxable Amount line.
        /// </summary>
        double amt_aftr_disc = 0.0;
        /// <summary>
        /// Label used in front of item codes: "SAC code" when HSN_OR_SAC_DISPLAY_OPTION is present,
        /// otherwise "HSN code". Once set, this class keeps it for later jobs.
        /// </summary>
        string HSN_SAC = string.Empty;
        string declaration = string.Empty;
        PointF start_point1 = new PointF(170.0F, 152.0F);
        PointF start_point2 = new PointF(210.0F, 152.0F);
        PointF start_point3 = new PointF(250.0F, 152.0F);
        PointF end_point1 = new PointF(170.0F, 152.0F);
        PointF end_point2 = new PointF(210.0F, 152.0F);
        PointF end_point3 = new PointF(250.0F, 152.0F);
        /// <summary>
        /// Names of FREE items, each followed by a comma, listed under the taxes. It is cleared
        /// only when no slip follows the invoice.
        /// </summary>
        StringBuilder freeItems = new StringBuilder();
        /// <summary>
        /// Starts the print job with no dialog shown. Because the handlers are added to the shared
        /// prntdoc field, they accumulate with each call on the same instance.
        /// </summary>
        public void print_call()
        {
            try
            {

                // Event handlers run in the order they were added, so mono_page gets each page
                // before print_Receipt draws on it.
                prntdoc.PrintPage += Advance_Credit_Order.MainForm.mono_page;
                prntdoc.PrintPage += new PrintPageEventHandler(
                         print_Receipt);
                prntprvw.Document = prntdoc;
                prntprvw.WindowState = FormWindowState.Maximized;
                // StandardPrintController prints without the status window that Windows Forms
                // shows by default while pages are being spooled.
                PrintController printController = new StandardPrintController();
                prntdoc.PrintController = printController;
                // Output goes to the printer named in Class1.DefaultPrinter rather than to the
                // system default printer.
                prntdoc.PrinterSettings.PrinterName = Class1.DefaultPrinter;
                // Print runs synchronously. It keeps raising PrintPage as long as the previous
                // handler call left HasMorePages true.
                prntdoc.Print();
            }
            catch (Exception ex)
            {
                // A failure while setting up or starting the job is not thrown to the caller. It
                // is written as one line holding the exception text, the local time and the
                // machine name to PrintErrorLog.txt in the application folder. The file is created
                // on first use and appended to afterwards.
                string str;
                str = Application.StartupPath + "/PrintErrorLog.txt";
                if (!File.Exists(str))
                {
                    using (StreamWriter sw = File.CreateText(str))
                    {
                        sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(str))
                    {
                        sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// PrintPage handler that draws one page per call. While isRepeated is 0 it draws the
        /// invoice; after that it draws token slips. The bill is read from the database again on
        /// every call, and the next page is decided only from the instance fields and the Class1
        /// flags.
        /// </summary>
        public void print_Receipt(object sender, PrintPageEventArgs e)
        {
            try
            {
                // A new connection is opened for each page. The using block closes it even when
                // the page returns early to ask for another page.
                using (SQLiteConnection objConnection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    objConnection.Close();
                    objConnection.Open();

                    // Loads the bill header for Class1.bill_id. Later code reads it by position:
                    // index 6 is invoice_no, 7 is invoice_date formatted as dd-mm-yyyy by
                    // strftime, 8 is invoice_time and 61 is user_id. Adding or reordering columns
                    // in this list shifts those indexes.
                    string query = "select bill_id,bno,bill_no,strftime('%d-%m-%Y',bill_date) as bill_date ,bill_time,in_no,invoice_no,strftime('%d-%m-%Y',invoice_date) as invoice_date,invoice_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,credit_cust_name,credit_cust_phone,cust_name,cust_phone,cust_gst,album_no,shape,remarks,ord_taken_by,edit_date,edit_time,ord_edited_by,disc_given_by,disc_given_to,nc_cust_name,nc_cust_phone,nc_approved_by,strftime('%d-%m-%Y',delivery_date) as delivery_date,delivery_time,delivery_day,delivery_mode,picked_up_name,picked_up_id,msg,ord_remarks,stlmnt_date,stlmnt_status,refunded_date,refunded_amt,re_print,sync_status,user_id,branch,status,order_type from product_billdetail WHERE bill_id=@bill_id";
                    using (SQLiteCommand objcommand1 = new SQLiteCommand(query, objConnection))
                    {
                        // dt.Rows[0] is read below without a row check, so an id with no bill row
                        // throws, and the outer catch logs it and ends the job.
                        objcommand1.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        SQLiteDataAdapter objda1 = new SQLiteDataAdapter(objcommand1);
                        DataTable dt = new DataTable();
                        objda1.Fill(dt);

                        // One row per billed item, joined to its product. Positions used below: 0
                        // name, 1 quantity, 2 basic_rate, 3 item_taxable_amt, 4 product hsn_code,
                        // 5 tax_percentage, 6 and 7 the two tax amounts, 8 item_tax_amt, 9
                        // disc_amount, 10 tokengroup, 11 sales_type, 12 token, 13 price, 14 and 15
                        // the two tax percentages. An item whose pr_id has no product row is
                        // dropped by the join.
                        using (SQLiteCommand objcommand = new SQLiteCommand("SELECT billed_product.product_name,billed_product.quantity,billed_product.basic_rate,billed_product.item_taxable_amt,product.hsn_code,billed_product.tax_percentage,billed_product.sgst_tax_amount,billed_product.cgst_tax_amount,billed_product.item_tax_amt,billed_product.disc_amount,product.tokengroup,billed_product.sales_type,product.token,billed_product.price,billed_product.sgst_tax,billed_product.cgst_tax from billed_product,product where billed_product.bill_id=@bill_id and billed_product.pr_id=product.pr_id  ", objConnection))
                        {
                            objcommand.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                            objcommand.ExecuteNonQuery();
                            SQLiteDataAdapter da = new SQLiteDataAdapter(objcommand);
                            DataTable dt1 = new DataTable();
                            da.Fill(dt1);

                            SQLiteCommand insertCommand = objConnection.CreateCommand();
                            insertCommand.CommandType = CommandType.Text;
                            // One row per token group other than '0' on this bill, so
                            // dt3.Rows.Count is the number of group slips. token is not
                            // aggregated, so SQLite takes its value from one of the rows in each
                            // group.
                            insertCommand.CommandText = "select tokengroup,token from product,billed_product where billed_product.pr_id =product.pr_id and product.tokengroup!='0' and billed_product.bill_id=@bill_id  GROUP by(tokengroup)";
                            insertCommand.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                            insertCommand.ExecuteNonQuery();
                            SQLiteDataAdapter data = new SQLiteDataAdapter(insertCommand);
                            DataTable dt3 = new DataTable();
                            data.Fill(dt3);



                            SQLiteCommand insertCommand1 = objConnection.CreateCommand();
                            insertCommand1.CommandType = CommandType.Text;
                            // Distinct codes stored on the billed rows themselves. They are used
                            // only to decide whether per-item code lines are printed at all: a
                            // single row holding "0" means none are.
                            insertCommand1.CommandText = "select DISTINCT(hsn_code) from billed_product where bill_id=@bill_id";
                            insertCommand1.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                            insertCommand1.ExecuteNonQuery();
                            SQLiteDataAdapter data1 = new SQLiteDataAdapter(insertCommand1);
                            DataTable dt4 = new DataTable();
                            data1.Fill(dt4);





                            // Settings and the token number are worked out only for the invoice
                            // page. The slips reuse the fields set here.
                            if (isRepeated == 0)
                            {
                                // A token number is needed when the bill has at least one token
                                // group or any item sold as PARCEL, whatever the case of the text.
                                if (dt3.Rows.Count > 0 || dt1.Rows.Cast<DataRow>().Any(r => r[11].ToString().ToUpper() == "PARCEL"))
                                {
                                    // A malformed setting_list makes deserialization throw, which
                                    // ends the page through the outer catch.
                                    List<Settings> jarray1 = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                                    foreach (var val in jarray1)
                                    {
                                        if (val.setting_name.ToString() == "TOKEN")
                                        {

                                            // The next token number is only computed when the bill
                                            // has at least one item in a token group other than
                                            // '0' or a parcel item, and the TOKEN setting is
                                            // present in the list.
                                            // Otherwise token_no keeps its previous value, which
                                            // is 0 after a finished job.
                                            using (SQLiteCommand objcommand3 = new SQLiteCommand("SELECT setting_access FROM application_setting where setting_name='TOKEN_COUNT'", objConnection))
                                            {
                                                objcommand3.ExecuteNonQuery();
                                                SQLiteDataAdapter objda3 = new SQLiteDataAdapter(objcommand3);
                                                DataTable dt5 = new DataTable();
                                                objda3.Fill(dt5);
                                                // An empty or zero counter starts numbering at 1;
                                                // otherwise the stored value plus one is used, so a
                                                // stored "41" gives token 42. If no TOKEN_COUNT row
                                                // exists, Rows[0] throws and the outer catch logs
                                                // it. A value that is not an integer makes
                                                // Convert.ToInt32 throw in the same way.
                                                if (dt5.Rows[0][0].ToString() == "" || dt5.Rows[0][0].ToString() == "0")
                                                {
                                                    token_no = 1;
                                                }
                                                else
                                                {
                                                    token_no = Convert.ToInt32(dt5.Rows[0][0]) + 1;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Only names are checked here, so a setting that is present with
                                // any setting_access switches its option on.
                                List<Settings> jarray = JsonConvert.DeserializeObject<List<Settings>>(setting_list);

                                foreach (var val in jarray)
                                {
                                    if (val.setting_name.ToString() == "HSN_DISPLAY_OPTION")
                                    {
                                        hsn = 1;
                                    }
                                    if (val.setting_name.ToString() == "HSN_OR_SAC_DISPLAY_OPTION")
                                
                                    {
                                        HSN_SAC = "SAC code";
                                    }
                                }

                                // Without the SAC option the label becomes "HSN code", which also
                                // turns on the Tax Invoice heading further down.
                                if (HSN_SAC == "")
                                  {
                                      HSN_SAC = "HSN code";
                                  }


                            }

                            if (isRepeated == 0)
                            {
                                // The invoice is always drawn from 10 units below the top of the
                                // page, whatever a previous page left in height.
                                height = 10;
                                StringFormat oStringFormat = new StringFormat();
                                oStringFormat.Alignment = StringAlignment.Center;
                                StringFormat oStringFormat1 = new StringFormat();
                                oStringFormat1.Alignment = StringAlignment.Near;
                                Pen blackPen = new Pen(Color.Black, 1);

                                // Box at the top left where the token number is printed, level
                                // with the first header line.
                                RectangleF rect2 = new RectangleF(15, height, 100, 30);
                                RectangleF rect3 = new RectangleF(240, height, 100, 30);


                                // Compares every item with every group row from count onward. With
                                // items in groups A and B, an A item matching row A sets tokenyes,
                                // and the same item checked against row B sets tokenno.
                                if (dt3.Rows.Count > 0)
                                {
                                    for (int j = count; j < dt3.Rows.Count; j++)
                                    {
                                        if (dt1.Rows.Count > 0)
                                        {
                                            foreach (DataRow dtrow in dt1.Rows)
                                            {
                                                if (dtrow[10].ToString() == dt3.Rows[j][0].ToString())
                                                {
                                                    if (dtrow[0].ToString() != "TAKE AWAY")
                                                    {
                                                        tokenyes = 1;
                                                    }
                                                }
                                                else
                                                {
                                                    tokenno = 1;
                                                }
                                            }
                                        }
                                    }
                                }







                                // token and IsParcel become 1 if any single item qualifies. They
                                // are cleared only at the end of the slips.
                                if (dt1.Rows.Count > 0)
                                {
                                    foreach (DataRow dtrow in dt1.Rows)
                                    {
                                        if (dtrow[12].ToString() == "1")
                                        {
                                            token = 1;
                                        }
                                        if (dtrow[11].ToString().ToUpper() == "PARCEL")
                                        {
                                            IsParcel = 1;
                                        }
                                    }
                                }




                                // Under tokenflag 1, any original print of a bill with a token
                                // group shows its number on the invoice. A reprint never shows it.
                                if (Class1.tokenflag == 1 && Class1.re_print == 0)
                                {
                                    if (dt3.Rows.Count > 0 || IsParcel == 1)
                                    {
                                        if (dt3.Rows.Count > 0)
                                        {
                                            // The number is drawn in 15 point bold inside rect2,
                                            // so a long number is clipped to that 100-by-30 box.
                                            e.Graphics.DrawString(token_no.ToString(), new Font("Arial", 15, System.Drawing.FontStyle.Bold), Brushes.Black, rect2);

                                        }
                                    }
                                }
                                else if (Class1.tokenflag == 2 && Class1.re_print == 0 && ((dt3.Rows.Count > 0 && tokenyes == 1 && tokenno == 1 && token == 1) || (IsParcel == 1) || (dt3.Rows.Count > 0 && token == 1)))
                                {
                                    // Under tokenflag 2, this check narrows the outer condition to
                                    // a bill with a token group that also has a token product or a
                                    // parcel item. A parcel bill with no groups passes the outer
                                    // test but gets no number here.
                                    if (dt3.Rows.Count > 0)
                                    {
                                        e.Graphics.DrawString(token_no.ToString(), new Font("Arial", 15, System.Drawing.FontStyle.Bold), Brushes.Black, rect2);
                                    }
                                }




                                // Optional header lines that are empty take no height. Each line
                                // that is printed moves height down by 12 units.
                                height += 5;
                                // The Tax Invoice heading appears only while the label is "HSN
                                // code", that is, when the SAC option is absent.
                                if (HSN_SAC == "HSN code")
                                {
                                    e.Graphics.DrawString("Tax Invoice", new Font("Barnard", 9, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 105, height);
                                    height += 15;
                                }

                                // Outlet detail columns 0, 1, 5 and 6 use oStringFormat, whose
                                // centre alignment makes x = 140 the middle of the text.
                                if (Class1.outlet_details.Rows[0][0].ToString() != "")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][0].ToString(), new Font("Barnard", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 140, height, oStringFormat);
                                    height += 12;
                                }
                                if (Class1.outlet_details.Rows[0][1].ToString() != "")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][1].ToString(), new Font("Barnard", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 140, height, oStringFormat);
                                    height += 12;
                                }
                                if (Class1.outlet_details.Rows[0][5].ToString() != "")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][5].ToString(), new Font("Barnard", 7, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 140, height, oStringFormat);
                                    height += 12;
                                }
                                if (Class1.outlet_details.Rows[0][6].ToString() != "")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][6].ToString(), new Font("Barnard", 7, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 140, height, oStringFormat);
                                    height += 12;
                                }

                                // For columns 4, 8, 7 and 2, the value "0" is treated like an
                                // empty value and nothing is drawn.
                                if (Class1.outlet_details.Rows[0][4].ToString() != "" && Class1.outlet_details.Rows[0][4].ToString() != "0")
                                {
                                    e.Graphics.DrawString("GSTIN : ", new Font("Barnard", 9, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 60, height);
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][4].ToString(), new Font("Barnard", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 110, height);
                                    height += 12;

                                }
                                if (Class1.outlet_details.Rows[0][8].ToString() != "" && Class1.outlet_details.Rows[0][8].ToString() != "0")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][8].ToString(), new Font("Barnard", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 40, height);
                                    height += 12;
                                }
                                // Column 7 and column 2 share one line and do not move height
                                // themselves. The 15 below moves past that line even when neither
                                // value is printed.
                                if (Class1.outlet_details.Rows[0][7].ToString() != "" && Class1.outlet_details.Rows[0][7].ToString() != "0")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][7].ToString(), new Font("Barnard", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 10, height);
                                }
                                if (Class1.outlet_details.Rows[0][2].ToString() != "" && Class1.outlet_details.Rows[0][2].ToString() != "0")
                                {
                                    e.Graphics.DrawString(Class1.outlet_details.Rows[0][2].ToString(), new Font("Barnard", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 235, height, oStringFormat);
                                }

                                height += 15;

                                // Each separator spans x 5 to 275, the invoice's full width.
                                PointF point1 = new PointF(5, height);
                                PointF point2 = new PointF(275, height);

                                e.Graphics.DrawLine(blackPen, point1, point2);

                                height += 5;

                                // The invoice number is centred on x 120 and the date on x 245, on
                                // the same line as their labels.
                                e.Graphics.DrawString("Invoice No:", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 5, height);
                                e.Graphics.DrawString(dt.Rows[0][6].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 120, height, oStringFormat);
                                e.Graphics.DrawString("Date:", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 180, height);

                                e.Graphics.DrawString(dt.Rows[0][7].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 245, height, oStringFormat);

                                height += 15;



                                // The setting decides only the label. setting_access 1 gives
                                // Supplier No and 2 gives Cashier No. With any other value the
                                // user_id is still printed, but with no label. Without the
                                // setting, nothing is printed on this line.
                                List<Settings> jarray = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                                foreach (var val in jarray)
                                {
                                    if (val.setting_name.ToString() == "SUPPLIER_OR_CASHIER_NO_DISPLAY")
                                    {
                                        if (val.setting_access.ToString() == "1")
                                        {
                                            e.Graphics.DrawString("Supplier No:", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 5, height);
                                        }
                                        else if (val.setting_access.ToString() == "2")
                                        {
                                            e.Graphics.DrawString("Cashier No:", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 5, height);
                                        }
                                        e.Graphics.DrawString(dt.Rows[0][61].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 130, height);

                                    }
                                }



                                // Time sits on the same line as the supplier or cashier entry,
                                // because height is advanced only after both.
                                e.Graphics.DrawString("Time:", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 180, height);
                                e.Graphics.DrawString(dt.Rows[0][8].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 250, height, oStringFormat);


                                height += 15;

                                point1 = new PointF(5, height);
                                point2 = new PointF(275, height);

                                e.Graphics.DrawLine(blackPen, point1, point2);

                                start_point1 = new PointF(170, height);
                                start_point2 = new PointF(210, height);
                                start_point3 = new PointF(237, height);

                                height += 5;

                                // The column headings are centred on their x. The values below use
                                // the right-to-left format and end at x 210, 235 and 275.
                                e.Graphics.DrawString("Item", new Font("Arial", 9, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 20, height, oStringFormat);
                                e.Graphics.DrawString("Basic", new Font("Arial", 9, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 190, height, oStringFormat);
                                e.Graphics.DrawString("Qty", new Font("Arial", 9, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 225, height, oStringFormat);
                                e.Graphics.DrawString("Total", new Font("Arial", 9, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 260, height, oStringFormat);

                                height += 15;
                                point1 = new PointF(5, height);
                                point2 = new PointF(275, height);

                                e.Graphics.DrawLine(blackPen, point1, point2);
                                height += 5;




                                // rect limits the item name to 175 by 25, so a long name wraps
                                // onto a second line instead of running into the number columns.
                                Rectangle rect = new Rectangle(5, height, 175, 25);
                                Rectangle rect1 = new Rectangle(55, height + 10, 150, 25);
                                // With DirectionRightToLeft, the x of a point is where the text
                                // ends on the right, so the numbers line up on their right edges.
                                // Under this layout, leading punctuation in labels such as ":
                                // Total " shows at the right end of the words.
                                StringFormat strFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                                // TAKE AWAY rows are not drawn and add no height, but they still
                                // go through the totals below.
                                for (int i = 0; i < dt1.Rows.Count; i++)
                                {

                                    if (dt1.Rows[i][0].ToString() != "TAKE AWAY")
                                    {
                                        string my_text = dt1.Rows[i][0].ToString();
                                        // The width test measures the name at 16 point, not at the
                                        // 8 point used to draw it. More than 360 units is treated
                                        // as a name that takes two lines.
                                        Font font = new Font("Arial", 16);
                                        SizeF my_text_size = new SizeF();
                                        my_text_size = e.Graphics.MeasureString(my_text, font);
                                        e.Graphics.DrawString(dt1.Rows[i][0].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect);
                                        e.Graphics.DrawString(dt1.Rows[i][2].ToString(), new Font("Arial", 7, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 210, height, strFormat);
                                        e.Graphics.DrawString(dt1.Rows[i][1].ToString(), new Font("Arial", 7, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 235, height, strFormat);
                                        e.Graphics.DrawString(dt1.Rows[i][13].ToString(), new Font("Arial", 7, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        // With hsn 0, each item can get its own code and rate
                                        // line. With hsn 1, only row spacing is added here and one
                                        // code is printed after the totals.
                                        if (hsn == 0)
                                        {
                                            // Skipped when the only code stored on the bill is
                                            // "0". dt4 has at least one row here, because this
                                            // loop runs only for billed items.
                                            if (dt4.Rows.Count > 1 || dt4.Rows[0][0].ToString() != "0")
                                            {
                                                // The item's own product code decides whether it
                                                // gets a line. "0" gives the item just 10 units of
                                                // spacing.
                                                if (dt1.Rows[i][4].ToString() != "0")
                                                {
                                                    // A short name takes 14 + 15 + 5 = 34 units
                                                    // including its rate line. A name measuring, say,
                                                    // 400 units takes 30 + 15 + 5 = 50, leaving room for
                                                    // its second line.
                                                    if (my_text_size.Width <= 360)
                                                    {
                                                        rect1 = new System.Drawing.Rectangle(30, height + 14, 150, 25);
                                                        e.Graphics.DrawString(HSN_SAC + ":", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect1);
                                                        e.Graphics.DrawString("CGST :", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 165, height + 14);
                                                        e.Graphics.DrawString("SGST :", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 220, height + 14);
                                                        rect1 = new Rectangle(80, height + 14, 150, 25);
                                                        height += 14;
                                                        e.Graphics.DrawString(dt1.Rows[i][4].ToString(), new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect1);
                                                        // The two percentages from columns 14 and 15 are
                                                        // printed with a % sign on the line that height has
                                                        // just moved to.
                                                        e.Graphics.DrawString(dt1.Rows[i][14].ToString() + "%", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 195, height);
                                                        e.Graphics.DrawString(dt1.Rows[i][15].ToString() + "%", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 254, height);
                                                        
                                                        height += 15;

                                                    }
                                                    else
                                                    {
                                                        rect1 = new System.Drawing.Rectangle(30, height + 30, 150, 25);
                                                        e.Graphics.DrawString(HSN_SAC + ":", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect1);
                                                        e.Graphics.DrawString("CGST :", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 165, height + 30);
                                                        e.Graphics.DrawString("SGST :", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 220, height + 30);
                                                        rect1 = new Rectangle(80, height + 30, 150, 25);
                                                        height += 30;
                                                        e.Graphics.DrawString(dt1.Rows[i][4].ToString(), new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect1);
                                                        e.Graphics.DrawString(dt1.Rows[i][14].ToString() + "%", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 195, height);
                                                        e.Graphics.DrawString(dt1.Rows[i][15].ToString() + "%", new Font("Arial", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 254, height);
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
                                            // 20 or 30 units of spacing match a name on one or two
                                            // lines when no code line is printed.
                                            if (my_text_size.Width <= 360)
                                            {
                                                height += 20;
                                            }
                                            else
                                            {
                                                height += 30;
                                            }
                                        }

                                    }
                                    // rect is rebuilt after every row, TAKE AWAY rows included, so
                                    // the next name starts at the current height.
                                    rect = new Rectangle(5, height, 175, 25);

                                    // The Total line adds up price from column 13, not
                                    // item_taxable_amt.
                                    tot_taxable += Convert.ToDouble(dt1.Rows[i][13]);
                                    // Rates are matched as text, so only rows reading exactly "5",
                                    // "12" or "18" reach a bucket. Other rates still count in
                                    // tax_amt but get no breakdown line.
                                    if (dt1.Rows[i][5].ToString() == "5")
                                    {
                                        sgst5 += Convert.ToDouble(dt1.Rows[i][6]);
                                        cgst5 += Convert.ToDouble(dt1.Rows[i][7]);
                                    }
                                    else if (dt1.Rows[i][5].ToString() == "12")
                                    {
                                        sgst12 += Convert.ToDouble(dt1.Rows[i][6]);
                                        cgst12 += Convert.ToDouble(dt1.Rows[i][7]);
                                    }
                                    else if (dt1.Rows[i][5].ToString() == "18")
                                    {
                                        sgst18 += Convert.ToDouble(dt1.Rows[i][6]);
                                        cgst18 += Convert.ToDouble(dt1.Rows[i][7]);
                                    }
                                    tax_amt += Convert.ToDouble(dt1.Rows[i][8]);
                                    discount_amt += Convert.ToDouble(dt1.Rows[i][9]);

                                    // FREE is matched case-insensitively. The item's taxable
                                    // amount is subtracted from the grand total, and its name is
                                    // added to the list printed after the taxes.
                                    if (dt1.Rows[i][11].ToString().ToUpper() == "FREE")
                                    {
                                        offer_amount += Convert.ToDouble(dt1.Rows[i][3]);
                                        freeItems.Append(dt1.Rows[i][0].ToString() + ",");
                                    }



                                }

                                grand_total = tot_taxable - discount_amt + tax_amt - offer_amount;



                                point1 = new PointF(5, height);
                                point2 = new PointF(275, height);

                                e.Graphics.DrawLine(blackPen, point1, point2);



                                e.Graphics.DrawString(": Total ", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                // "#.##" keeps at most two decimals and prints nothing for zero,
                                // so a total of 0 leaves the amount blank.
                                e.Graphics.DrawString(tot_taxable.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                height += 12;
                                // The discount lines appear for any non-zero discount. With
                                // discounts of 10 on a total of 150, amt_aftr_disc becomes 140.
                                if (discount_amt.ToString() != "0" && discount_amt.ToString() != "")
                                {

                                    e.Graphics.DrawString(": Discount ", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                    e.Graphics.DrawString(discount_amt.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                    height += 12;
                                    amt_aftr_disc = tot_taxable - discount_amt;
                                    // && binds tighter than ||, so Taxable Amount is printed when
                                    // any of the three rate buckets is non-zero.
                                    if (sgst5.ToString() != "" && sgst5.ToString() != "0" || sgst12.ToString() != "" && sgst12.ToString() != "0" || sgst18.ToString() != "" && sgst18.ToString() != "0")
                                    {
                                        e.Graphics.DrawString(": Taxable Amount", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(amt_aftr_disc.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }
                                }
                                // Each rate bucket prints two lines only when its summed tax is
                                // non-zero.
                                if (sgst5.ToString() != "" && sgst5.ToString() != "0")
                                {
                                    // "#.##" drops the leading zero, so 0.5 would print as ".5".
                                    // Prefixing "0" gives "0.5". Only sgst5 is tested, but the
                                    // prefix is applied to both lines.
                                    if (sgst5 < 1)
                                    {
                                        e.Graphics.DrawString(":(CGST(2.5%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString("0" + sgst5.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                        e.Graphics.DrawString(":(SGST(2.5%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString("0" + cgst5.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString(":(CGST(2.5%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(sgst5.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                        e.Graphics.DrawString(":(SGST(2.5%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(cgst5.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }
                                }
                                // Same layout and zero prefix for the 12 rate, printed as 6% per
                                // part.
                                if (sgst12.ToString() != "" && sgst12.ToString() != "0")
                                {
                                    if (sgst12 < 1)
                                    {
                                        e.Graphics.DrawString(":(CGST(6%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString("0" + sgst12.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                        e.Graphics.DrawString(":(SGST(6%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString("0" + cgst12.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString(":(CGST(6%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(sgst12.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                        e.Graphics.DrawString(":(SGST(6%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(cgst12.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }

                                }
                                // Same again for the 18 rate, printed as 9% per part.
                                if (sgst18.ToString() != "" && sgst18.ToString() != "0")
                                {
                                    if (sgst18 < 1)
                                    {
                                        e.Graphics.DrawString(":(CGST(9%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString("0" + sgst18.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                        e.Graphics.DrawString(":(SGST(9%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString("0" + cgst18.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString(":(CGST(9%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(sgst18.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                        e.Graphics.DrawString(":(SGST(9%", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                        e.Graphics.DrawString(cgst18.ToString("#.##"), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                        height += 12;
                                    }
                                }
                                // rect4 is a 200-by-25 box, so a long list of free items wraps
                                // inside it and anything beyond two lines is clipped.
                                RectangleF rect4 = new RectangleF(90, height, 200, 25);
                                // offer_amount is formatted with plain ToString, so it shows every
                                // decimal it has, unlike the other amounts.
                                if (offer_amount != 0)
                                {
                                    e.Graphics.DrawString(":Offered Price", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 175, height, strFormat);
                                    e.Graphics.DrawString(offer_amount.ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                    height += 12;
                                    rect4 = new RectangleF(90, height, 200, 25);
                                    e.Graphics.DrawString("Offered Items : ", new Font("Arial", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 20, height);
                                    e.Graphics.DrawString(" " + freeItems.ToString(), new Font("Arial", 7, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, rect4);
                                    height += 15;
                                }
                                else
                                {
                                    height += 5;
                                }

                                point1 = new PointF(5, height);
                                point2 = new PointF(275, height);

                                e.Graphics.DrawLine(blackPen, point1, point2);


                                // With HSN_DISPLAY_OPTION, the first item's code stands for the
                                // whole bill. dt1.Rows[0] throws when the bill has no items, which
                                // ends the page in the outer catch.
                                if (hsn == 1 && dt1.Rows[0][4].ToString() != "0")
                                {
                                    e.Graphics.DrawString(HSN_SAC + ":" + dt1.Rows[0][4].ToString(), new Font("Segoe UI", 8, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 100, height);

                                    height += 15;




                                    point1 = new PointF(5, height);
                                    point2 = new PointF(275, height);

                                    e.Graphics.DrawLine(blackPen, point1, point2);
                                }

                                height += 5;
                                // Under the right-to-left layout the leading colon ends up after
                                // the words. ToString("#") rounds to a whole number, so 127.6
                                // prints as 128, and a total of exactly zero prints as nothing.
                                e.Graphics.DrawString(":Grand Total", new Font("Lucida Fax", 14, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 200, height, strFormat);

                                e.Graphics.DrawString(grand_total.ToString("#"), new Font("Lucida Fax", 15, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 275, height, strFormat);
                                height += 25;



                                point1 = new PointF(5, height);
                                point2 = new PointF(275, height);

                                e.Graphics.DrawLine(blackPen, point1, point2);


                                // The declaration text is optional. Errors while reading it are
                                // swallowed, so the receipt still finishes. Only the first active
                                // row is printed, in 6 point at x 10, with no box to wrap it.
                                try
                                {
                                    SQLiteCommand SQLCommand5 = objConnection.CreateCommand();
                                    SQLCommand5.CommandType = CommandType.Text;
                                    SQLCommand5.CommandText = "select master_details from masters_creation where masters_status='declaration' and status='Active'";
                                    SQLCommand5.ExecuteNonQuery();
                                    SQLiteDataAdapter SQLData5 = new SQLiteDataAdapter(SQLCommand5);
                                    DataTable dt5 = new DataTable();
                                    SQLData5.Fill(dt5);
                                    if (dt5.Rows.Count != 0)
                                    {
                                        if (dt5.Rows[0][0].ToString() != "")
                                        {
                                            height += 5;
                                            e.Graphics.DrawString(dt5.Rows[0][0].ToString(), new Font("Lucida Fax", 6, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 10, height);
                                        }
                                    }
                                }
                                catch
                                {

                                }




                                height += 10;
                                // The leading dot shows after Thank You under the right-to-left
                                // format.
                                e.Graphics.DrawString(".Thank You", new Font("Lucida Fax", 12, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 200, height, strFormat);
                                // A reprint gets a diagonal RE-PRINT mark. The origin moves to x
                                // 75 and about halfway down the drawn height, where height / 2 is
                                // integer division, so 301 gives 150. The page is then turned 320
                                // degrees in portrait or 30 in landscape. An alpha of 108 out of
                                // 255 keeps the receipt readable under the mark.
                                if (Class1.re_print == 1)
                                {
                                    Graphics graphics = e.Graphics;
                                    graphics.TranslateTransform(75, (height / 2) + 40);
                                    graphics.RotateTransform(e.PageSettings.Landscape ? 30 : 320);
                                    graphics.DrawString("RE-PRINT", new Font("Lucida Bright", 14, System.Drawing.FontStyle.Bold), new SolidBrush(Color.FromArgb(108, Color.Black)), 20, 0);
                                }

                                // Only original prints can go on to token slips. A reprint stops
                                // after the invoice.
                                if (Class1.re_print == 0)
                                {
                                    // The same scan as near the top of this page, run again just
                                    // before the flags decide whether slips follow.
                                    for (int i = count; i < dt3.Rows.Count; i++)
                                    {
                                        foreach (DataRow dtrow in dt1.Rows)
                                        {
                                            if (dtrow[10].ToString() == dt3.Rows[i][0].ToString())
                                            {
                                                if (dtrow[0].ToString() != "TAKE AWAY")
                                                {
                                                    tokenyes = 1;
                                                }
                                            }
                                            else
                                            {
                                                tokenno = 1;
                                            }
                                        }
                                    }

                                    // tokenflag 1 asks for more pages when the bill has a token
                                    // group, or is a parcel bill that is not a social order.
                                    // Returning here skips the resets and disposals below.
                                    if (Class1.tokenflag == 1)
                                    {
                                        if (dt3.Rows.Count >= 1 || (IsParcel == 1 && (Class1.IsSocial_order != 1)))
                                        {
                                            // The next PrintPage call sees isRepeated 1 and goes
                                            // straight to the slips.
                                            e.HasMorePages = true;
                                            isRepeated = 1;
                                            return;
                                        }
                                    }
                                    else if (Class1.tokenflag == 2)
                                    {
                                        // tokenflag 2 asks for slips when grouped items are mixed
                                        // with other items, when a parcel bill is not a social
                                        // order, or when a grouped bill has a token product.
                                        // Starting from cleared flags, a bill with every item in
                                        // one group and no token product leaves tokenno and token
                                        // at 0 and gets no slips.
                                        if ((dt3.Rows.Count >= 1 && tokenyes == 1 && tokenno == 1) || ((IsParcel == 1 && (Class1.IsSocial_order != 1))) || (dt3.Rows.Count >= 1 && token == 1))
                                        {
                                            e.HasMorePages = true;
                                            isRepeated = 1;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Any other tokenflag ends the job after the invoice and
                                        // also skips the resets below.
                                        e.HasMorePages = false;
                                        isRepeated = 0;
                                        return;
                                    }
                                }
                                // Reached only when no slip follows the invoice, or after a
                                // reprint. The free-item list, offer amount and grand total are
                                // cleared for the next job on this instance.
                                freeItems.Clear();
                                offer_amount = 0;
                                grand_total = 0;

                                oStringFormat.Dispose();
                                oStringFormat1.Dispose();
                                blackPen.Dispose();
                                strFormat.Dispose();

                            }
                            // Slips are drawn only for original prints. For a reprint, the else
                            // branch clears Class1.re_print after the page, so the next print is
                            // treated as an original.
                            if (Class1.re_print == 0)
                            {
                                // Entered only on calls made after the invoice page set isRepeated
                                // to 1.
                                if (isRepeated == 1)
                                {
                                    // A parcel bill gets one slip listing every item whatever its
                                    // token group, and the job ends there even if the bill has
                                    // several groups.
                                    if (IsParcel == 1)
                                    {
                                        takeaway = 0;
                                        height = 15;
                                        StringFormat oStringFormat = new StringFormat();
                                        oStringFormat.Alignment = StringAlignment.Center;
                                        Pen blackPen = new Pen(Color.Black, 1);
                                        // Slips are drawn 285 units wide, compared with 275 for
                                        // the invoice.
                                        PointF point1 = new PointF(15, height);
                                        PointF point2 = new PointF(285, height);
                                        // Uses the token_no computed on the invoice page. If the
                                        // TOKEN setting is absent it stays 0, and 0 is what gets
                                        // printed and stored.
                                        e.Graphics.DrawString("TOKEN :" + token_no.ToString(), new Font("Times New Roman", 16, FontStyle.Bold), Brushes.Black, 150, height, oStringFormat);
                                        height += 25;
                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        e.Graphics.DrawString("Invoice No :", new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 55, height, oStringFormat);

                                        e.Graphics.DrawString("Invoice Date/Time", new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 210, height, oStringFormat);

                                        height += 15;
                                        e.Graphics.DrawString(dt.Rows[0][6].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 55, height, oStringFormat);
                                        // Date and time share one centred entry, written as
                                        // invoice date, a slash, then invoice time.
                                        e.Graphics.DrawString(dt.Rows[0][7].ToString() + " / " + dt.Rows[0][8].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 210, height, oStringFormat);
                                        height += 15;
                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);

                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        height += 5;
                                        e.Graphics.DrawString("Item", new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 20, height);
                                        e.Graphics.DrawString("Qty", new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 260, height, oStringFormat);
                                        height += 15;



                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        // Names are measured at the 10 point they are drawn in,
                                        // against the 235-wide box. A wider name wraps and the row
                                        // takes 35 units instead of 20.
                                        foreach (DataRow dtrow in dt1.Rows)
                                        {

                                            if (dtrow[0].ToString() != "TAKE AWAY")
                                            {

                                                Rectangle rect = new Rectangle(5, height, 235, 35);
                                                string my_text = dtrow[0].ToString();
                                                Font font = new Font("Arial", 10);
                                                SizeF my_text_size = new SizeF();
                                                my_text_size = e.Graphics.MeasureString(my_text, font);
                                                if (my_text_size.Width <= 235)
                                                {
                                                    e.Graphics.DrawString(dtrow[0].ToString(), new Font("Arial", 10, System.Drawing.FontStyle.Bold), Brushes.Black, rect);
                                                    e.Graphics.DrawString(dtrow[1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 260, height, oStringFormat);

                                                    height += 20;
                                                }
                                                else
                                                {
                                                    e.Graphics.DrawString(dtrow[0].ToString(), new Font("Arial", 10, System.Drawing.FontStyle.Bold), Brushes.Black, rect);
                                                    e.Graphics.DrawString(dtrow[1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 260, height, oStringFormat);

                                                    height += 35;
                                                }

                                            }
                                        }
                                        foreach (DataRow dtrow in dt1.Rows)
                                        {
                                            if (dtrow[0].ToString() == "TAKE AWAY")
                                            {
                                                takeaway = 1;
                                            }
                                        }
                                        height += 10;
                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, point1, point2);
                                        height += 10;

                                        if (IsParcel == 1)
                                        {
                                            // The PARCEL banner always appears on this slip,
                                            // because this branch is entered only when IsParcel is
                                            // 1.
                                            e.Graphics.DrawString("PARCEL", new Font("Arial", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 150, height, oStringFormat);


                                        }


                                        // Stores the number so the next bill continues from it. If
                                        // 41 was stored, the invoice read it as 42, and 42 is
                                        // written back here.
                                        SQLiteCommand insertCommand3 = new SQLiteCommand("UPDATE application_setting set setting_access=@token_count where setting_name='TOKEN_COUNT'", objConnection);
                                        insertCommand3.Parameters.AddWithValue("@token_count", token_no.ToString());
                                        insertCommand3.ExecuteNonQuery();

                                        token = 0;

                                        // Returns the job state to its starting values, so the
                                        // next print on this instance begins with an invoice.
                                        // tokenyes and tokenno are left as they are.
                                        e.HasMorePages = false;
                                        isRepeated = 0;
                                        token_no = 0;
                                        count = 0;
                                        IsParcel = 0;
                                        oStringFormat.Dispose();
                                        blackPen.Dispose();
                                        return;



                                    }






                                    // Each call draws just one group's slip: the break below
                                    // leaves after the group at index count, and HasMorePages
                                    // brings the next call for the next group. With three groups,
                                    // the job prints the invoice and then slips for count 0, 1 and
                                    // 2. count then reaches 3 and the job ends.
                                    for (int i = count; i < dt3.Rows.Count; i++)
                                    {
                                        // token is taken from the current group row, whose value
                                        // the GROUP BY query took from one of that group's items.
                                        if (dt3.Rows[i][1].ToString() == "1")
                                        {
                                            token = 1;
                                        }
                                        else
                                        {
                                            token = 0;
                                        }
                                        takeaway = 0;
                                        // Each slip starts 15 units from the top of its own page.
                                        height = 15;
                                        StringFormat oStringFormat = new StringFormat();
                                        oStringFormat.Alignment = StringAlignment.Center;
                                        Pen blackPen = new Pen(Color.Black, 1);
                                        PointF point1 = new PointF(5, height);
                                        PointF point2 = new PointF(285, height);
                                        // && binds tighter than ||, so this reads as tokenflag 1,
                                        // or tokenflag 2 with a token value of 1 in this group.
                                        // Every numbered slip of a bill shows the same token_no
                                        // and writes the same value to TOKEN_COUNT.
                                        if (Class1.tokenflag == 1 || Class1.tokenflag == 2 && token == 1)
                                        {
                                            e.Graphics.DrawString("TOKEN :" + token_no.ToString(), new Font("Times New Roman", 16, FontStyle.Bold), Brushes.Black, 150, height, oStringFormat);
                                            SQLiteCommand insertCommand3 = new SQLiteCommand("UPDATE application_setting set setting_access=@token_count where setting_name='TOKEN_COUNT'", objConnection);
                                            insertCommand3.Parameters.AddWithValue("@token_count", token_no.ToString());
                                            insertCommand3.ExecuteNonQuery();

                                        }
                                        else
                                        {
                                            // An unnumbered slip shows only the heading and leaves
                                            // TOKEN_COUNT as it is.
                                            e.Graphics.DrawString("TOKEN", new Font("Arial", 15, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 150, height, oStringFormat);
                                        }

                                        height += 25;
                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        e.Graphics.DrawString("Invoice No :", new Font("Arial", 10, System.Drawing.FontStyle.Bold), Brushes.Black, 55, height, oStringFormat);

                                        e.Graphics.DrawString("Invoice Date/Time", new Font("Arial", 10, System.Drawing.FontStyle.Bold), Brushes.Black, 210, height, oStringFormat);
  
                                        height += 15;
                                        e.Graphics.DrawString(dt.Rows[0][6].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 55, height, oStringFormat);
                                        e.Graphics.DrawString(dt.Rows[0][7].ToString() + " / " + dt.Rows[0][8].ToString(), new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 210, height, oStringFormat);
                                        height += 15;
                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);

                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        height += 5;
                                        e.Graphics.DrawString("Item", new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 20, height);
                                        e.Graphics.DrawString("Qty", new Font("Arial", 8, System.Drawing.FontStyle.Bold), Brushes.Black, 260, height, oStringFormat);
                                        height += 15;



                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        // Only items in the current group are listed. TAKE AWAY
                                        // rows are never listed, though they still trigger the
                                        // banner below.
                                        foreach (DataRow dtrow in dt1.Rows)
                                        {

                                            if (dtrow[10].ToString() == dt3.Rows[i][0].ToString())
                                            {
                                                if (dtrow[0].ToString() != "TAKE AWAY")
                                                {

                                                    Rectangle rect = new Rectangle(5, height, 235, 35);

                                                    string my_text = dtrow[0].ToString();
                                                    Font font = new Font("Arial", 10);
                                                    SizeF my_text_size = new SizeF();
                                                    my_text_size = e.Graphics.MeasureString(my_text, font);
                                                    if (my_text_size.Width <= 235)
                                                    {
                                                        e.Graphics.DrawString(dtrow[0].ToString(), new Font("Arial", 10, System.Drawing.FontStyle.Bold), Brushes.Black, rect);
                                                        e.Graphics.DrawString(dtrow[1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 260, height, oStringFormat);


                                                        height += 20;
                                                    }
                                                    else
                                                    {
                                                        e.Graphics.DrawString(dtrow[0].ToString(), new Font("Arial", 10, System.Drawing.FontStyle.Bold), Brushes.Black, rect);
                                                        e.Graphics.DrawString(dtrow[1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 260, height, oStringFormat);


                                                        height += 35;
                                                    }
                                                }
                                            }

                                        }
                                        // The banner depends on the whole bill, so every group
                                        // slip of a bill with a TAKE AWAY row shows it.
                                        foreach (DataRow dtrow in dt1.Rows)
                                        {
                                            if (dtrow[0].ToString() == "TAKE AWAY")
                                            {
                                                takeaway = 1;
                                            }
                                        }
                                        height += 5;
                                        point1 = new PointF(5, height);
                                        point2 = new PointF(285, height);
                                        e.Graphics.DrawLine(blackPen, point1, point2);

                                        height += 10;

                                        if (takeaway == 1)
                                        {
                                            e.Graphics.DrawString("TAKE AWAY", new Font("Arial", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 150, height, oStringFormat);


                                        }

                                        token = 0;
                                        height += 35;
                                        e.Graphics.DrawString(".", new Font("Arial", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 150, height, oStringFormat);
                                        oStringFormat.Dispose();

                                        blackPen.Dispose();
                                        break;
                                    }


                                    // Marks the group just printed as done. Because of the break
                                    // above, this runs once per call.
                                    count++;
                                    if (count == dt3.Rows.Count)
                                    {
                                        // After the last group the job ends, and isRepeated,
                                        // token_no and count return to their starting values for
                                        // the next job.
                                        e.HasMorePages = false;
                                        isRepeated = 0;
                                        token_no = 0;
                                        count = 0;
                                        return;
                                    }
                                    else
                                    {
                                        // More groups remain, so another page is requested. The
                                        // per-group token flag is cleared, along with tokenyes and
                                        // tokenno; this is the only place those two go back to 0.
                                        e.HasMorePages = true;
                                        isRepeated = 1;
                                        token = 0;
                                        tokenyes = 0;
                                        tokenno = 0;
                                    }
                                }
                            }
                            else
                            {
                                // Clearing the shared flag here limits the reprint mark and the
                                // skipped token logic to this one print.
                                Class1.re_print = 0;
                            }
                            dt1.Rows.Clear();
                        }
                        dt.Rows.Clear();
                    }
                    e.Graphics.Flush();
                }
            }
            catch (Exception ex)
            {
                // Any failure while drawing is logged in the same way as in print_call. Examples
                // are a missing row or a value Convert cannot read. HasMorePages then stays false,
                // so the job stops, while isRepeated, count and token_no keep the values they had,
                // and the next print on this instance starts from them.
                string str;
                str = Application.StartupPath + "/PrintErrorLog.txt";
                if (!File.Exists(str))
                {
                    using (StreamWriter sw = File.CreateText(str))
                    {
                        sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(str))
                    {
                        sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                    }
                }
            }

        }
    }
}
