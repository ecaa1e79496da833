/*
 * Draws one page of the order form or tax invoice for the bill in Class1.bill_id, reading
 * everything from the local SQLite database. The print system calls printDocument1_PrintPage once
 * per page, and form fields carry state between calls. isrepeated picks a first or continuation
 * page, and numOfRecordPrinted_loop1 and numOfRecordPrinted_loop2 mark where item rows and
 * disclaimer lines resume. The running tax and amount sums grow across pages, and totalsPrinted
 * stops the totals block being drawn twice. When the running height reaches 1040 at a check point,
 * the page ends with HasMorePages set, and the last page resets that state for the next bill.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using System.Configuration;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Diagnostics.Eventing.Reader;
using System.Linq.Expressions;
using System.Globalization;
using System.Data.Common;


namespace Advance_Credit_Order
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set once the totals, remarks and signature block has been drawn for the current bill. A
        /// later continuation page that only carries disclaimer lines then skips that block. It is
        /// cleared in the end-of-bill reset and in the error handler.
        /// </summary>
        private bool totalsPrinted;

        /// <summary>
        /// Called once per page. Returning with e.HasMorePages true makes the print system call it
        /// again for the next page, and the fields updated here decide where that page resumes.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

            try
            {
                // The connection is opened per page and disposed by the using block, including on
                // the early returns that end a page.
                using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    con.Close();
                    con.Open();
                    SQLiteCommand cmd = con.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Outlet values are read by position: 0 org_name, 1 land_no, 2 mobile, 3
                    // gstin_no, 4 address1, 5 address2, 6 cin_no, 7 website_name. If the table has
                    // no row, the dtt.Rows[0] reads in the header throw and the outer catch
                    // reports it.
                    cmd.CommandText = "select org_name,land_no,mobile,gstin_no,address1,address2,cin_no,website_name from outlet_deatils";
                    cmd.ExecuteNonQuery();
                    SQLiteDataAdapter dascc = new SQLiteDataAdapter(cmd);
                    DataTable dtt = new DataTable();
                    dascc.Fill(dtt);


                    // Centre alignment with a point origin centres each string horizontally on the
                    // given x. For example, 'Phone :' at 106 spreads equally either side of x 106.
                    StringFormat sfff = new StringFormat();
                    sfff.Alignment = StringAlignment.Center;



                    StringFormat sftt = new StringFormat();
                    sftt.Alignment = StringAlignment.Near;
                    StringFormat sffff = new StringFormat();
                    sffff.Alignment = StringAlignment.Far;
                    // Right-to-left layout is used on amount and rate cells so their text sits
                    // against the right edge of its rectangle, lining numbers up in columns.
                    StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);

                    // y is the top offset for the page: 5 on a first page (isrepeated 0) and 35 on
                    // a continuation page. Only a value of 15 or less draws the header block
                    // below, so continuation pages carry item rows and footer only.
                    int y = 0;
                    if (isrepeated == 0)
                    {
                        y = 5;
                    }
                    else
                    {
                        y = 35;
                    }
                    SQLiteCommand cmdh = con.CreateCommand();
                    cmdh.CommandType = CommandType.Text;
                    // The distinct HSN codes on the bill decide whether the HSN column is printed.
                    // It is shown when there is more than one code or the only code is not '0'. If
                    // the bill has no items this table is empty, and the Rows[0] checks below
                    // throw into the outer catch.
                    cmdh.CommandText = "select DISTINCT(hsn_code) from billed_product where bill_id=@bill_id";
                    cmdh.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                    cmdh.ExecuteNonQuery();
                    SQLiteDataAdapter dash = new SQLiteDataAdapter(cmdh);
                    DataTable dth = new DataTable();
                    dash.Fill(dth);

                    // Header block: logo, outlet details, document title, customer and order
                    // details, and the item table headings. It is drawn only on the first page of
                    // a bill.
                    if (y <= 15)
                    {
                        SQLiteCommand cmdr = con.CreateCommand();
                        cmdr.CommandType = CommandType.Text;
                        // The bill row is read by column position, so the select list order
                        // matters. The columns used are 5 in_no, 6 invoice_no, 7 invoice_date, 13
                        // total_amount, 14 advance_amount, 15 balance_amount, 16 paid_amt, 19
                        // final_mop, 32 to 34 customer name, phone and GST, 37 remarks, 47 to 49
                        // delivery date, time and day, 53 msg, 64 order_type and 65 cust_address.
                        // Reordering the select list shifts every index read below.
                        cmdr.CommandText = "select bill_id,bno,bill_no,strftime('%d-%m-%Y',bill_date) as bill_date ,bill_time,in_no,invoice_no,invoice_date,invoice_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,multi_phonepay,multi_cash,multi_card,multi_paytm,cheque_no,cheque_date,cheque_bank,neft_trans_no,neft_date,neft_amount,credit_cust_name,credit_cust_phone,cust_name,cust_phone,cust_gst,album_no,shape,remarks,ord_taken_by,edit_date,edit_time,ord_edited_by,disc_given_by,disc_given_to,nc_cust_name,nc_cust_phone,nc_approved_by,strftime('%d-%m-%Y',delivery_date) as delivery_date,delivery_time,delivery_day,delivery_mode,picked_up_name,picked_up_id,msg,ord_remarks,stlmnt_date,stlmnt_status,refunded_date,refunded_amt,re_print,sync_status,user_id,branch,status,order_type,cust_address from product_billdetail WHERE bill_id=@bill_id";
                        cmdr.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                        cmdr.ExecuteNonQuery();
                        SQLiteDataAdapter dasss = new SQLiteDataAdapter(cmdr);
                        DataTable data = new DataTable();
                        dasss.Fill(data);



                        // comb_id is taken from column 64, which the select list names order_type.
                        // A non-zero value switches to the offer layout: only item name, UOM and
                        // quantity columns, no tax breakdown, and the combination name under Other
                        // Details. comb_id, remarks and in_no are fields, so continuation pages
                        // reuse the values set here.
                        comb_id = Convert.ToInt32(data.Rows[0][64]);

                        remarks = data.Rows[0][37].ToString();
                        in_no = Convert.ToInt32(data.Rows[0][5]);



                        SQLiteCommand cmdt = con.CreateCommand();
                        cmdt.CommandType = CommandType.Text;
                        // Looks up the offer name shown under 'Offer Applied'. It is only read
                        // when comb_id is not 0; if no combination row matches, that read throws
                        // into the outer catch.
                        cmdt.CommandText = "select combination from combination where comb_id=@comb_id";
                        cmdt.Parameters.AddWithValue("@comb_id", comb_id.ToString());
                        cmdt.ExecuteNonQuery();
                        SQLiteDataAdapter dascm = new SQLiteDataAdapter(cmdt);
                        DataTable dt12 = new DataTable();
                        dascm.Fill(dt12);

                        // The logo is optional: with no active client_logo row, Rows[0] throws and
                        // the empty catch lets the rest of the header print. When present, the
                        // image is drawn at its own size with its top-left corner at (370, y).
                        try
                        {
                            SQLiteCommand command = con.CreateCommand();
                            command.CommandType = CommandType.Text;
                            command.CommandText = "select masters_status,master_image_path from masters_creation where  masters_status='client_logo' and status='" + "Active" + "'";
                            command.ExecuteNonQuery();
                            SQLiteDataAdapter dsss = new SQLiteDataAdapter(command);
                            DataTable dt = new DataTable();
                            dsss.Fill(dt);
                            if (dt.Rows[0]["masters_status"].ToString() == "client_logo")
                            {
                                if (File.Exists(Application.StartupPath + "/" + dt.Rows[0]["master_image_path"].ToString()))
                                {
                                    Image newImage = Image.FromFile(Application.StartupPath + "/" + dt.Rows[0]["master_image_path"].ToString());

                                    e.Graphics.DrawImage(newImage, 370, y);
                                }

                            }
                        }
                        catch
                        {
                        }
                        // Organisation name and the two address lines are centred on x 430,
                        // stacked 13 to 15 units apart.
                        e.Graphics.DrawString(dtt.Rows[0][0].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 430, y + 78, sfff);
                        e.Graphics.DrawString(dtt.Rows[0][4].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 430, y + 91, sfff);
                        e.Graphics.DrawString(dtt.Rows[0][5].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 430, y + 106, sfff);

                        // A stored '0' marks an absent phone, mobile or CIN, and that line is left
                        // off. The website line is also left off when its value is empty.
                        if (dtt.Rows[0][1].ToString() != "0")
                        {
                            e.Graphics.DrawString("Phone :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 106, y + 136, sfff);
                            e.Graphics.DrawString(dtt.Rows[0][1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 193, y + 136, sfff);
                        }
                        if (dtt.Rows[0][2].ToString() != "0")
                        {
                            e.Graphics.DrawString("Mobile :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 106, y + 151, sfff);
                            e.Graphics.DrawString(dtt.Rows[0][2].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 190, y + 151, sfff);
                        }
                        // The outlet GSTIN is always printed, with the label centred on 350 and
                        // the value on 450. It sits on the row between the address lines and the
                        // phone lines.
                        e.Graphics.DrawString("GSTNo :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 350, y + 121, sfff);
                        e.Graphics.DrawString(dtt.Rows[0][3].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 450, y + 121, sfff);
                        if (dtt.Rows[0][6].ToString() != "0")
                        {
                            e.Graphics.DrawString(dtt.Rows[0][6].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 420, y + 136, sfff);
                        }
                        if (dtt.Rows[0][7].ToString() != "" && dtt.Rows[0][7].ToString() != "0")
                        {
                            e.Graphics.DrawString("Website : ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 575, y + 136);
                            e.Graphics.DrawString(dtt.Rows[0][7].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 675, y + 151, sfff);
                        }


                        // in_no (column 5) chooses the document type. A value of 0 prints an order
                        // form with bill number, date and time. Any other value prints a tax
                        // invoice with invoice number, date and time, and sets IsInvoice.
                        // IsInvoice is a field, so item rows on continuation pages keep the
                        // invoice layout until the end-of-bill reset.
                        inv_no = Convert.ToInt32(data.Rows[0][5]);
                        if (Convert.ToDouble(data.Rows[0][5]) == 0)
                        {
                            e.Graphics.DrawString("ORDER FORM", new Font("Arial", 14, FontStyle.Bold), Brushes.Black, 430, y + 151, sfff);
                        }
                        else
                        {
                            e.Graphics.DrawString("TAX INVOICE", new Font("Arial", 14, FontStyle.Bold), Brushes.Black, 430, y + 151, sfff);
                            IsInvoice = 1;
                        }
                        Pen linePen2 = new Pen(Color.Black, 2);
                        PointF point3 = new PointF(70, y + 171);
                        PointF point4 = new PointF(770, y + 171);
                        e.Graphics.DrawLine(linePen2, point3, point4);

                        // Bill-level amounts are copied into fields here, before the blanking loop
                        // below, so they hold the stored values. They drive the totals block,
                        // which may be drawn on a later page.
                        tot_amt = Convert.ToDouble(data.Rows[0][13]);
                        advance_paid = Convert.ToDouble(data.Rows[0][14]);
                        balance = Convert.ToDouble(data.Rows[0][15]);
                        mop = data.Rows[0][18].ToString();
                        final_mop = data.Rows[0][19].ToString();

                        bal_paid_amount = Convert.ToDouble(data.Rows[0][16]);

                        // Every cell of the bill row that reads '0' or is empty is replaced for
                        // display: string columns get '-', other columns get 0. For example, a
                        // cust_gst of '' prints as '-'. Values read into fields above this loop
                        // are not affected.
                        foreach (DataRow dr in data.Rows)
                        {
                            foreach (DataColumn dc in data.Columns)
                            {
                                if ((dr[dc].ToString() == "0") || (dr[dc].ToString() == ""))
                                {
                                    Type dcType = dc.DataType;

                                    if (dcType == typeof(System.String))
                                        dr[dc] = "-";
                                    else
                                        dr[dc] = 0;

                                }
                            }
                        }
                        // The number, date and time labels share one row at y+178. Each switches
                        // between order and invoice values on the same in_no test.
                        if (Convert.ToDouble(data.Rows[0][5]) == 0)
                        {

                            e.Graphics.DrawString("Order No :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 115, y + 178, sfff);
                            e.Graphics.DrawString(data.Rows[0][2].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 160, y + 178);

                        }
                        else
                        {
                            e.Graphics.DrawString("Invoice No :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 115, y + 178, sfff);
                            e.Graphics.DrawString(data.Rows[0][6].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 160, y + 178);
                        }
                        if (Convert.ToDouble(data.Rows[0][5]) == 0)
                        {
                            // bill_date was already formatted dd-MM-yyyy by strftime in SQL.
                            // It is parsed with that exact format, so the machine culture does
                            // not affect it.
                            DateTime result = DateTime.ParseExact(data.Rows[0][3].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                            e.Graphics.DrawString("Order Date :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 405, y + 178, sfff);
                            e.Graphics.DrawString(result.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 450, y + 178);
                        }
                        else
                        {
                            // The invoice date is converted with Convert.ToDateTime, which follows
                            // the current culture, and is then printed as dd-MM-yyyy.
                            DateTime result = Convert.ToDateTime(data.Rows[0][7].ToString());
                            e.Graphics.DrawString("Invoice Date :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 405, y + 178, sfff);
                            e.Graphics.DrawString(result.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 450, y + 178);
                        }
                        if (Convert.ToDouble(data.Rows[0][5]) == 0)
                        {

                            e.Graphics.DrawString("Order Time :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 665, y + 178, sfff);
                            e.Graphics.DrawString(data.Rows[0][4].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 705, y + 178);

                        }
                        else
                        {
                            e.Graphics.DrawString("Invoice Time :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 665, y + 178, sfff);
                            e.Graphics.DrawString(data.Rows[0][8].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 705, y + 178);
                        }


                        // The customer name is drawn inside a 160 by 30 rectangle, so a long name
                        // wraps onto a second line instead of running into the GST label.
                        RectangleF rect1 = new RectangleF(193, y + 198, 160, 30);
                        e.Graphics.DrawString("Customer Name :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 135, y + 198, sfff);
                        e.Graphics.DrawString(data.Rows[0][32].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rect1);
                        e.Graphics.DrawString("Customer GSTNo :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 424, y + 198, sfff);
                        e.Graphics.DrawString(data.Rows[0][34].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 490, y + 198);

                        e.Graphics.DrawString("Contact :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 650, y + 198, sfff);
                        e.Graphics.DrawString(data.Rows[0][33].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 690, y + 198);
                        var wordcount = data.Rows[0][65].ToString();
                        var length = wordcount.Length.ToString();
                        // The address box is 700 by 40 starting at x 78, so a long address wraps
                        // inside it. With no address, only the label is printed.
                        RectangleF rect2 = new RectangleF(78, y + 217, 700, 40);
                        if (data.Rows[0][65].ToString() != "" && data.Rows[0][65].ToString() != "0")
                        {
                            e.Graphics.DrawString("Customer Address :" + data.Rows[0][65].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rect2);
                        }
                        else
                        {
                            e.Graphics.DrawString("Customer Address :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect2);
                        }
                        // Horizontal rules run from x 70 to 770. They split the header into
                        // customer, order details and item table sections at y+171, y+240, y+345
                        // and y+385.
                        Pen linePen3 = new Pen(Color.Black, 2);
                        PointF point6 = new PointF(70, y + 240);
                        PointF point7 = new PointF(770, y + 240);
                        e.Graphics.DrawLine(linePen3, point6, point7);
                        // Order Details on the left (labels at 80, values at 210) and Other
                        // Details on the right (labels at 545, values at 660) both run in rows 20
                        // apart from y+265 to y+325.
                        e.Graphics.DrawString("Order Details :", new Font("Arial", 12, FontStyle.Bold), Brushes.Black, 135, y + 245, sfff);
                        e.Graphics.DrawString("Album No", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 80, y + 265, sftt);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 200, y + 265, sftt);
                        e.Graphics.DrawString(data.Rows[0][35].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 210, y + 265, sftt);

                        e.Graphics.DrawString("Shape", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 80, y + 285, sftt);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 200, y + 285, sftt);
                        e.Graphics.DrawString(data.Rows[0][36].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 210, y + 285, sftt);

                        e.Graphics.DrawString("Message", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 80, y + 305, sftt);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 200, y + 305, sftt);
                        e.Graphics.DrawString(data.Rows[0][53].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 210, y + 305, sftt);

                        e.Graphics.DrawString("Order Taken By", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 80, y + 325, sftt);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 200, y + 325, sftt);
                        e.Graphics.DrawString(data.Rows[0][38].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 210, y + 325, sftt);

                        e.Graphics.DrawString("Other Details :", new Font("Arial", 12, FontStyle.Bold), Brushes.Black, 600, y + 245, sfff);

                        // The offer name appears only when comb_id is not 0; otherwise its row is
                        // left blank.
                        if (comb_id != 0)
                        {
                            e.Graphics.DrawString("Offer Applied", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 545, y + 265);
                            e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 650, y + 265);
                            e.Graphics.DrawString(dt12.Rows[0][0].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 660, y + 265);
                        }

                        // The delivery date was formatted dd-MM-yyyy by strftime in the query and
                        // is printed as returned.
                        e.Graphics.DrawString("Delivery Date", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 545, y + 285);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 650, y + 285);
                        e.Graphics.DrawString(data.Rows[0][47].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 660, y + 285);

                        e.Graphics.DrawString("Delivery Time", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 545, y + 305);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 650, y + 305);
                        e.Graphics.DrawString(data.Rows[0][48].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 660, y + 305);

                        e.Graphics.DrawString("Day", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 545, y + 325);
                        e.Graphics.DrawString(":", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 650, y + 325);
                        e.Graphics.DrawString(data.Rows[0][49].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 660, y + 325);
                        Pen linePen4 = new Pen(Color.Black, 2);
                        PointF point8 = new PointF(70, y + 345);
                        PointF point9 = new PointF(770, y + 345);
                        e.Graphics.DrawLine(linePen4, point8, point9);




                        // Column heading rectangles for the item table. The item rows below use
                        // their own rectangles, starting 40 units lower at y+395.
                        RectangleF rect = new RectangleF(125, y + 355, 300, 30);
                        RectangleF rect6 = new RectangleF(400, y + 355, 200, 30);
                        RectangleF rect7 = new RectangleF(500, y + 355, 70, 30);
                        RectangleF rect8 = new RectangleF(550, y + 355, 70, 30);
                        RectangleF rect4 = new RectangleF(605, y + 355, 100, 30);
                        RectangleF rect5 = new RectangleF(665, y + 355, 150, 30);
                        RectangleF rectq = new RectangleF(725, y + 355, 150, 30);

                        // The headings match the row layout chosen by comb_id. Without an offer,
                        // the full price layout is used; with one, only name, UOM and quantity are
                        // shown, with QTY placed at x 725.
                        if (comb_id == 0)
                        {

                            e.Graphics.DrawString("ITEM NAME", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect);
                            if (dth.Rows.Count > 1 || dth.Rows[0][0].ToString() != "0")
                            {
                                e.Graphics.DrawString("HSN CODE", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect6);
                            }
                            e.Graphics.DrawString("UOM", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect7);
                            e.Graphics.DrawString("QTY", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect8);
                            e.Graphics.DrawString("PRICE", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect4);
                            e.Graphics.DrawString("TOTAL PRICE", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect5);

                        }
                        else
                        {
                            e.Graphics.DrawString("ITEM NAME", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect);
                            e.Graphics.DrawString("UOM", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect7);
                            e.Graphics.DrawString("QTY", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectq);
                        }

                        Pen linePen5 = new Pen(Color.Black, 2);
                        PointF point10 = new PointF(70, y + 385);
                        PointF point11 = new PointF(770, y + 385);
                        // Rule under the column headings at y+385, the same height used by pointn
                        // and pointa below.
                        e.Graphics.DrawLine(linePen3, point10, point11);
                    }





                    SQLiteCommand cmdp = con.CreateCommand();
                    cmdp.CommandType = CommandType.Text;
                    // Item rows for the bill, excluding rows whose cat_name is '0'. Columns used
                    // by position: 1 product_name, 2 uom, 3 quantity, 5 basic_rate, 7 price, 9
                    // disc_amount, 10 item_taxable_amt, 11 tax_percentage, 12 sgst_tax, 13
                    // cgst_tax, 14 item_tax_amt, 16 sgst_tax_amount, 18 cgst_tax_amount, 23
                    // hsn_code.
                    cmdp.CommandText = "select bill_pr_id,product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,hsn_code,bill_id from billed_product where bill_id=@bill_id and cat_name!='0'";
                    cmdp.Parameters.AddWithValue("@bill_id", Class1.bill_id);
                    cmdp.ExecuteNonQuery();
                    SQLiteDataAdapter dasspp = new SQLiteDataAdapter(cmdp);
                    DataTable datapp = new DataTable();
                    dasspp.Fill(datapp);


                    Pen linePenn = new Pen(Color.Black, 2);
                    PointF pointn = new PointF(70, y + 385);
                    PointF pointnn = new PointF(770, y + 385);


                    // Starting cells for the first item row on this page. Each printed row moves
                    // them down by 20, or by 30 on an invoice to leave room for the GST rate line
                    // at +15.
                    RectangleF rectn = new RectangleF(80, y + 395, 300, 30);
                    RectangleF rectll = new RectangleF(400, y + 395, 100, 30);
                    RectangleF rectp = new RectangleF(500, y + 395, 90, 30);
                    RectangleF recto = new RectangleF(560, y + 395, 90, 30);
                    RectangleF rect9 = new RectangleF(560, y + 395, 90, 30);
                    RectangleF rectz = new RectangleF(660, y + 395, 100, 30);
                    RectangleF rectt = new RectangleF(80, y + 410, 90, 30);
                    RectangleF rectua = new RectangleF(150, y + 410, 90, 30);

                    PointF pointz = new PointF(70, y + 395);
                    PointF pointzz = new PointF(770, y + 395);

                    PointF pointa = new PointF(70, y + 385);
                    PointF pointaz = new PointF(770, y + 385);

                    // The ge rectangles are the label and value cells of the totals block. They
                    // all start at one placeholder spot and are moved down only when their row
                    // applies. The drawing code below repeats the same tests, so a row's placement
                    // and its drawing have to be changed together.
                    RectangleF ge = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge1 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge2 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge3 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge4 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge6 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge7 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge8 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge9 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge10 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge11 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge12 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge13 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge14 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge15 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge16 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge17 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge18 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge19 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge20 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge21 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge22 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge23 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge24 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge25 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge26 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge27 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge28 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge29 = new RectangleF(575, y + 395, 100, 30);
                    RectangleF ge30 = new RectangleF(575, y + 395, 100, 30);



                    PointF pointk = new PointF(70, y + 385);
                    PointF pointkk = new PointF(770, y + 385);

                    PointF pointz1 = new PointF(70, y + 385);
                    PointF pointzzz = new PointF(770, y + 385);
                    // Placeholders for the remarks line, the thanks text and the signature row.
                    // The totals block sets their real positions once the height of the totals is
                    // known.
                    RectangleF rect1zz = new RectangleF(100, y + 385, 100, 30);
                    RectangleF rect2zz = new RectangleF(130, y + 385, 100, 30);
                    RectangleF rectwww = new RectangleF(80, y + 385, 700, 30);
                    RectangleF rectqqq = new RectangleF(190, y + 385, 200, 30);
                    RectangleF rectwww11 = new RectangleF(390, y + 385, 200, 30);
                    RectangleF rectww = new RectangleF(590, y + 385, 200, 30);
                    RectangleF rectwww1 = new RectangleF(590, y + 400, 200, 30);

                    RectangleF rectww1 = new RectangleF(80, y + 385, 700, 30);
                    RectangleF rectww2 = new RectangleF(80, y + 385, 700, 30);
                    // height_val is the running vertical position on this page. It starts at the
                    // first item row, and every later section adds to it; reaching 1040 ends the
                    // page.
                    int height_val = y + 395;


                    // Three texts come from masters_creation with status Active. The disclaimer
                    // uses every row, one printed line each; the branch title and the thanks text
                    // use only their first row.
                    SQLiteCommand cmn = con.CreateCommand();
                    cmn.CommandType = CommandType.Text;
                    cmn.CommandText = "select master_details from masters_creation where masters_status='disclaimer' and status='" + "Active" + "'";
                    cmn.ExecuteNonQuery();
                    SQLiteDataAdapter dasss1ss = new SQLiteDataAdapter(cmn);
                    DataTable dt5t = new DataTable();
                    dasss1ss.Fill(dt5t);



                    SQLiteCommand cmdc = con.CreateCommand();
                    cmdc.CommandType = CommandType.Text;
                    cmdc.CommandText = "select master_details from masters_creation where masters_status='branch_title' and status='" + "Active" + "'";
                    cmdc.ExecuteNonQuery();
                    SQLiteDataAdapter dasscs = new SQLiteDataAdapter(cmdc);
                    DataTable dts2 = new DataTable();
                    dasscs.Fill(dts2);

                    SQLiteCommand cmdss = con.CreateCommand();
                    cmdss.CommandType = CommandType.Text;
                    cmdss.CommandText = "select master_details from masters_creation where masters_status='thanks' and status='" + "Active" + "'";
                    cmdss.ExecuteNonQuery();
                    SQLiteDataAdapter dascsq = new SQLiteDataAdapter(cmdss);
                    DataTable dtsq = new DataTable();
                    dascsq.Fill(dtsq);

                    // The item loop resumes at numOfRecordPrinted_loop1, so rows printed on
                    // earlier pages are skipped. For each row it draws the cells, adds the row
                    // into the running sums, moves the cells down and checks whether the page is
                    // full.
                    for (int i = numOfRecordPrinted_loop1; i < datapp.Rows.Count; i++)
                    {



                        // Offer rows print only name, UOM and quantity. Full rows also print the
                        // HSN code when that column is shown, plus the basic rate and the price.
                        if (comb_id == 0)
                        {


                            e.Graphics.DrawString(datapp.Rows[i][1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectn);

                            // Short-circuit: with more than one HSN code, the first code is not
                            // inspected.
                            if (dth.Rows.Count > 1 || dth.Rows[0][0].ToString() != "0")
                            {


                                e.Graphics.DrawString(datapp.Rows[i][23].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectll);
                            }
                            e.Graphics.DrawString(datapp.Rows[i][2].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectp);
                            e.Graphics.DrawString(datapp.Rows[i][3].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, recto);
                            // basic_rate is drawn right-to-left in rect9, which has the same
                            // bounds as recto. It therefore sits at the right end of the box whose
                            // left end holds the quantity.
                            e.Graphics.DrawString(datapp.Rows[i][5].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect9, sf);
                            e.Graphics.DrawString(datapp.Rows[i][7].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectz, sf);
                            // The per-item rate line is drawn only on invoices and is skipped for
                            // rows whose sgst_tax is '0'. On an invoice, such a row still takes 30
                            // units of height.
                            if (IsInvoice == 1)
                            {
                                if (datapp.Rows[i][12].ToString() != "0")
                                {
                                    e.Graphics.DrawString("CGST :" + datapp.Rows[i][12] + "%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, rectt, sf);
                                    e.Graphics.DrawString("SGST :" + datapp.Rows[i][13] + "%", new Font("Arial", 8, FontStyle.Bold), Brushes.Black, rectua, sf);
                                }
                            }
                        }
                        else
                        {
                            e.Graphics.DrawString(datapp.Rows[i][1].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectn);
                            e.Graphics.DrawString(datapp.Rows[i][2].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectp);
                            e.Graphics.DrawString(datapp.Rows[i][3].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectz, sf);
                        }
                        // Running sums for the totals block. They add across pages and are only
                        // zeroed by the end-of-bill reset or the error handler. bill_total sums
                        // price (column 7) and discount_amt sums disc_amount (column 9).
                        bill_total = bill_total + Convert.ToDouble(datapp.Rows[i][7]);
                        discount_amt = discount_amt + Convert.ToDouble(datapp.Rows[i][9]);

                        // Tax amounts are grouped by the text of tax_percentage: '5', '12' and
                        // '18' each feed their own SGST and CGST sums. A row with any other rate
                        // text still adds to taxable_amt and tax_amt but has no slab line of its
                        // own.
                        if (datapp.Rows[i][11].ToString() == "5")
                        {
                            sgst5 = sgst5 + Convert.ToDouble(datapp.Rows[i][16]);
                            cgst5 = cgst5 + Convert.ToDouble(datapp.Rows[i][18]);
                        }
                        else if (datapp.Rows[i][11].ToString() == "12")
                        {
                            sgst12 = sgst12 + Convert.ToDouble(datapp.Rows[i][16]);
                            cgst12 = cgst12 + Convert.ToDouble(datapp.Rows[i][18]);
                        }
                        else if (datapp.Rows[i][11].ToString() == "18")
                        {
                            sgst18 = sgst18 + Convert.ToDouble(datapp.Rows[i][16]);
                            cgst18 = cgst18 + Convert.ToDouble(datapp.Rows[i][18]);
                        }
                        // taxable_amt and tax_amt sum item_taxable_amt and item_tax_amt over every
                        // row, whatever its rate.
                        taxable_amt = taxable_amt + Convert.ToDouble(datapp.Rows[i][10]);
                        tax_amt = tax_amt + Convert.ToDouble(datapp.Rows[i][14]);

                        // Row pitch is 30 on an invoice and 20 otherwise. On a first page (y 5),
                        // rows start at 400. Without rate lines, 32 rows reach 400 + 32 × 20 =
                        // 1040 and the page breaks. With rate lines, the 22nd row gives 400 + 22 ×
                        // 30 = 1060.
                        if (IsInvoice == 1)
                        {
                            rectn = new RectangleF(80, height_val + 30, 300, 30);
                            rectll = new RectangleF(400, height_val + 30, 100, 30);
                            rectp = new RectangleF(500, height_val + 30, 90, 30);
                            recto = new RectangleF(560, height_val + 30, 90, 30);
                            rect9 = new RectangleF(560, height_val + 30, 90, 30);
                            rectz = new RectangleF(660, height_val + 30, 100, 30);

                            rectt = new RectangleF(80, height_val + 45, 90, 30);
                            rectua = new RectangleF(150, height_val + 45, 90, 30);

                            height_val = height_val + 30;
                        }
                        else
                        {
                            rectn = new RectangleF(80, height_val + 20, 300, 30);
                            rectll = new RectangleF(400, height_val + 20, 100, 30);
                            rectp = new RectangleF(500, height_val + 20, 90, 30);
                            recto = new RectangleF(560, height_val + 20, 90, 30);
                            rect9 = new RectangleF(560, height_val + 20, 90, 30);
                            rectz = new RectangleF(660, height_val + 20, 100, 30);

                            height_val = height_val + 20;
                        }

                        // The counter is bumped after the row is drawn and before the height
                        // check. A page break therefore resumes at the next row instead of
                        // repeating this one.
                        printed_heght = height_val;
                        numOfRecordPrinted_loop1++;


                        // The page is full: request another page and return at once. isrepeated 1
                        // makes the next call skip the header and start at y 35, and the running
                        // sums are kept.
                        if (height_val >= 1040)
                        {
                            e.HasMorePages = true;
                            y = 35;
                            isrepeated = 1;
                            return;
                        }
                        else
                        {
                            // Set false after each row that fits; the checks after the disclaimer
                            // may set it true again.
                            e.HasMorePages = false;
                        }

                    }
                    // The totals and footer are drawn only when every item row is done. They are
                    // also drawn only once per bill (totalsPrinted). On a later page, height_val
                    // is set to 100 instead.
                    if (numOfRecordPrinted_loop1 == datapp.Rows.Count)
                    {
                        if (!totalsPrinted)
                        {
                            totalsPrinted = true;

                            // The first pass lays out the totals block by moving each applicable
                            // ge rectangle down 20 at a time. Nothing is drawn until every
                            // position is set.
                            height_val = height_val + 10;

                            pointz = new PointF(70, height_val);
                            pointzz = new PointF(770, height_val);



                            // '#.##' formats 0 as an empty string, so the '' test is what hides a
                            // zero discount; a discount of 12.5 prints as '12.5'. The discount
                            // takes two rows, Bill Total then Discount.
                            if (discount_amt.ToString("#.##") != "0" && discount_amt.ToString("#.##") != "0.00" && discount_amt.ToString("#.##") != "" && discount_amt.ToString("#.#") != "0.0")
                            {
                                height_val = height_val + 10;

                                ge = new RectangleF(465, height_val, 200, 30);
                                ge24 = new RectangleF(665, height_val, 100, 30);
                                height_val = height_val + 20;
                                ge1 = new RectangleF(465, height_val, 200, 30);
                                ge25 = new RectangleF(665, height_val, 100, 30);
                            }
                            // A tax_amt of 0 formats as '', not '0', so a zero tax still enters
                            // this branch. Taxable Amount gets the next row, and each slab with a
                            // non-empty SGST sum then takes two rows.
                            if (comb_id == 0 && tax_amt.ToString("#.##") != "0")
                            {
                                height_val = height_val + 20;

                                ge2 = new RectangleF(465, height_val, 200, 30);
                                ge26 = new RectangleF(665, height_val, 100, 30);



                                height_val = height_val + 20;
                                // Slab rows pair as ge3/ge27 and ge4/ge28 for 5%, ge14/ge7 and
                                // ge15/ge8 for 12%, and ge16/ge10 and ge17/ge11 for 18%. The same
                                // sgst test decides whether each slab is drawn below.
                                if (sgst5.ToString("#.##") != "0" && sgst5.ToString("#.##") != "0.00" & sgst5.ToString("#.##") != "")
                                {

                                    ge3 = new RectangleF(465, height_val, 200, 30);
                                    ge27 = new RectangleF(665, height_val, 100, 30);

                                    height_val = height_val + 20;
                                    ge4 = new RectangleF(465, height_val, 200, 30);
                                    ge28 = new RectangleF(665, height_val, 100, 30);

                                    height_val = height_val + 20;

                                }
                                if (sgst12.ToString("#.##") != "0" && sgst12.ToString("#.##") != "0.00" & sgst12.ToString("#.##") != "")
                                {

                                    ge14 = new RectangleF(465, height_val, 200, 30);
                                    ge7 = new RectangleF(665, height_val, 100, 30);


                                    height_val = height_val + 20;
                                    ge15 = new RectangleF(465, height_val, 200, 30);
                                    ge8 = new RectangleF(665, height_val, 100, 30);

                                    height_val = height_val + 20;
                                }
                                if (sgst18.ToString("#.##") != "0" && sgst18.ToString("#.##") != "0.00" & sgst18.ToString("#.##") != "")
                                {

                                    ge16 = new RectangleF(465, height_val, 200, 30);
                                    ge10 = new RectangleF(665, height_val, 100, 30);


                                    height_val = height_val + 20;
                                    ge17 = new RectangleF(465, height_val, 200, 30);
                                    ge11 = new RectangleF(665, height_val, 100, 30);



                                    height_val = height_val + 20;
                                }

                                // With tax, Total Tax Amount and Grand Total follow the slab
                                // lines. With zero tax, the position steps back 20 so Grand Total
                                // takes the row reserved for Taxable Amount, which is then not
                                // drawn. For example, entering at 500, Taxable is placed at 520,
                                // the position moves to 540, drops back to 520 for Grand Total,
                                // and ends at 540.
                                if (tax_amt.ToString("#.##") != "0" && tax_amt.ToString("#.##") != "0.00" && tax_amt.ToString("#.##") != "")
                                {


                                    ge18 = new RectangleF(465, height_val, 200, 30);
                                    ge12 = new RectangleF(665, height_val, 100, 30);


                                    height_val = height_val + 20;
                                    ge19 = new RectangleF(465, height_val, 200, 30);
                                    ge13 = new RectangleF(665, height_val, 100, 30);


                                    height_val = height_val + 20;
                                }
                                else
                                {
                                    height_val = height_val - 20;
                                    ge19 = new RectangleF(465, height_val, 200, 30);
                                    ge13 = new RectangleF(665, height_val, 100, 30);


                                    height_val = height_val + 20;
                                }
                            }
                            // With an offer, the tax rows are skipped and Grand Total goes
                            // straight on the next row.
                            if (comb_id != 0)
                            {
                                ge19 = new RectangleF(465, height_val, 200, 30);
                                ge13 = new RectangleF(665, height_val, 100, 30);
                                height_val = height_val + 20;
                            }

                            // Advance Paid gets a row when the advance formats as non-empty.
                            // Balance Amount needs a balance of at least 1. Otherwise, Balance
                            // Paid Amount appears when paid_amt is at least 1 and the total
                            // exceeds the advance by more than 1; for example, total 1000, advance
                            // 400, balance 0 and paid 600 shows Balance Paid 600.
                            if (advance_paid.ToString("#.##") != "0.00" && advance_paid.ToString("#.##") != "0" && advance_paid.ToString("#.##") != "")
                            {

                                ge20 = new RectangleF(465, height_val, 200, 30);
                                ge29 = new RectangleF(665, height_val, 100, 30);


                                height_val = height_val + 20;
                            }

                            if (balance.ToString("#.##") != "0" && balance.ToString("#.##") != "0.00" && balance.ToString("#.##") != "" && balance >= 1)
                            {
                                ge21 = new RectangleF(465, height_val, 200, 30);
                                ge23 = new RectangleF(665, height_val, 100, 30);


                                height_val = height_val + 20;

                            }
                            else
                            {
                                if (bal_paid_amount >= 1 && (tot_amt - advance_paid) > 1)
                                {
                                    ge22 = new RectangleF(465, height_val, 200, 30);
                                    ge30 = new RectangleF(665, height_val, 100, 30);


                                    height_val = height_val + 20;
                                }
                            }

                            // On an invoice (in_no not 0), Payment Mode gets a row whatever
                            // final_mop holds, since '#.##' never yields '0.00'. On an order form
                            // it needs a final_mop other than '0', '' or CREDIT.
                            if ((final_mop.ToString() != "0" && final_mop.ToString() != "" && final_mop.ToString() != "CREDIT") || (in_no != 0 && advance_paid.ToString("#.##") != "0.00" && final_mop != "CREDIT") || (in_no != 0 && final_mop == "CREDIT"))
                            {

                                ge6 = new RectangleF(465, height_val, 200, 30);
                                ge9 = new RectangleF(665, height_val, 100, 30);



                                height_val = height_val + 20;

                            }


                            // A closing rule goes under the totals, then the remarks row 10 below
                            // it and a second rule 20 further down.
                            pointk = new PointF(70, height_val);
                            pointkk = new PointF(770, height_val);

                            height_val = height_val + 10;


                            // The remarks label sits at x 85, with the text in a 500-wide box at x
                            // 170 so a long remark wraps.
                            rect1zz = new RectangleF(85, height_val, 200, 30);
                            rect2zz = new RectangleF(170, height_val, 500, 30);

                            height_val = height_val + 20;

                            pointz1 = new PointF(70, height_val);
                            pointzzz = new PointF(770, height_val);
                            // The thanks text, when present, sits 10 below the remarks rule. The
                            // signature row comes 50 further down, and rectwww1, used for a
                            // 'Cont..' mark, goes 30 below that.
                            if (dtsq.Rows.Count > 0)
                            {

                                height_val = height_val + 10;

                                rectww2 = new RectangleF(80, height_val, 700, 30);


                            }

                            height_val = height_val + 50;
                            rectqqq = new RectangleF(190, height_val, 200, 30);
                            rectwww11 = new RectangleF(390, height_val, 200, 30);
                            rectww = new RectangleF(590, height_val, 200, 30);

                            height_val = height_val + 30;
                            rectwww1 = new RectangleF(690, height_val, 200, 30);

                            // The second pass draws the totals at the positions set above,
                            // starting with the rule just under the last item row. Labels and
                            // amounts go through sf, so both sit against the right edge of their
                            // cells.
                            e.Graphics.DrawLine(linePenn, pointz, pointzz);
                            if (comb_id == 0)
                            {
                                if (discount_amt.ToString("#.##") != "0" && discount_amt.ToString("#.##") != "0.00" && discount_amt.ToString("#.##") != "" && discount_amt.ToString("#.#") != "0.0")
                                {
                                    e.Graphics.DrawString(" : Bill Total", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge, sf);
                                    e.Graphics.DrawString(bill_total.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge24, sf);

                                    e.Graphics.DrawString(" : Discount ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge1, sf);
                                    e.Graphics.DrawString(discount_amt.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge25, sf);
                                }

                                if (tax_amt.ToString("#.##") != "0" && tax_amt.ToString("#.##") != "0.00" && tax_amt.ToString("#.##") != "")
                                {
                                    e.Graphics.DrawString(" : Taxable Amount ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge2, sf);
                                    e.Graphics.DrawString(taxable_amt.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge26, sf);
                                }

                                if (sgst5.ToString("#.##") != "0" && sgst5.ToString("#.##") != "0.00" & sgst5.ToString("#.##") != "")
                                {

                                    // The 5% slab lines show sgst5 and then cgst5; the 12% and 18%
                                    // slabs below follow the same order.
                                    e.Graphics.DrawString(" : (CGST(2.5% ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge3, sf);
                                    e.Graphics.DrawString(sgst5.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge27, sf);
                                    e.Graphics.DrawString(" : (SGST(2.5% ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge4, sf);
                                    e.Graphics.DrawString(cgst5.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge28, sf);


                                }
                                if (sgst12.ToString("#.##") != "0" && sgst12.ToString("#.##") != "0.00" & sgst12.ToString("#.##") != "")
                                {
                                    e.Graphics.DrawString(" : (CGST(6%   ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge14, sf);
                                    e.Graphics.DrawString(sgst12.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge7, sf);
                                    e.Graphics.DrawString(" : (SGST(6%   ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge15, sf);
                                    e.Graphics.DrawString(cgst12.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge8, sf);


                                }
                                if (sgst18.ToString("#.##") != "0" && sgst18.ToString("#.##") != "0.00" & sgst18.ToString("#.##") != "")
                                {
                                    e.Graphics.DrawString(" : (CGST(9%   ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge16, sf);
                                    e.Graphics.DrawString(sgst18.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge10, sf);

                                    e.Graphics.DrawString(" : (SGST(9% ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge17, sf);
                                    e.Graphics.DrawString(cgst18.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge11, sf);


                                }
                                if (tax_amt.ToString("#.##") != "0" && tax_amt.ToString("#.##") != "0.00" && tax_amt.ToString("#.##") != "")
                                {
                                    e.Graphics.DrawString(" : Total Tax Amount ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge18, sf);
                                    e.Graphics.DrawString(tax_amt.ToString("#.##"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge12, sf);
                                }

                            }


                            // Grand Total is the stored total_amount rounded to a whole number by
                            // the '#' format, so 1234.6 prints as 1235 and a zero total prints as
                            // an empty cell.
                            e.Graphics.DrawString(" : Grand Total ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge19, sf);
                            e.Graphics.DrawString(tot_amt.ToString("#"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge13, sf);


                            // These drawing tests repeat the advance, balance and payment-mode
                            // tests from the layout pass, so each value lands in the row reserved
                            // for it.
                            if (advance_paid.ToString("#.##") != "0.00" && advance_paid.ToString("#.##") != "0" && advance_paid.ToString("#.##") != "")
                            {

                                e.Graphics.DrawString(" : Advance Paid ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge20, sf);
                                e.Graphics.DrawString(advance_paid.ToString("#"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge29, sf);

                            }
                            if (balance.ToString("#.##") != "0" && balance.ToString("#.##") != "0.00" && balance.ToString("#.##") != "" && balance >= 1)
                            {
                                e.Graphics.DrawString(" : Balance Amount ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge21, sf);
                                e.Graphics.DrawString(balance.ToString("#"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge23, sf);

                            }
                            else
                            {
                                if (bal_paid_amount >= 1 && (tot_amt - advance_paid) > 1)
                                {
                                    e.Graphics.DrawString(" : Balance Paid Amount ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge22, sf);
                                    e.Graphics.DrawString(bal_paid_amount.ToString("#"), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge30, sf);

                                }
                            }

                            if ((final_mop.ToString() != "0" && final_mop.ToString() != "" && final_mop.ToString() != "CREDIT") || (in_no != 0 && advance_paid.ToString("#.##") != "0.0" && final_mop != "CREDIT") || (in_no != 0 && final_mop == "CREDIT"))
                            {
                                e.Graphics.DrawString(" : Payment Mode ", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge6, sf);
                                e.Graphics.DrawString(final_mop.ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, ge9, sf);

                            }
                            e.Graphics.DrawLine(linePenn, pointk, pointkk);

                            // remarks was read before the blanking loop, so it can still be '' or
                            // '0'; both print as '-'.
                            e.Graphics.DrawString("Remarks  :", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect1zz);
                            if (remarks != "" && remarks != "0")
                            {
                                e.Graphics.DrawString(remarks, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect2zz);
                            }
                            else
                            {
                                e.Graphics.DrawString("-", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rect2zz);
                            }
                            e.Graphics.DrawLine(linePenn, pointz1, pointzzz);
                            if (dtsq.Rows.Count > 0)
                            {
                                e.Graphics.DrawString(dtsq.Rows[0][0].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rectww2);

                            }
                            // Signature captions are spaced 200 apart, at x 190, 390 and 590.
                            e.Graphics.DrawString("Guest Signature", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rectqqq);
                            e.Graphics.DrawString("Manager Signature", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rectwww11);
                            e.Graphics.DrawString("Chef Signature", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rectww);
                        }
                        else
                        {
                            // The totals were drawn on an earlier page, so this continuation page
                            // holds only the remaining disclaimer lines and footer, starting at
                            // 100.
                            height_val = 100;
                        }
                    }

                    ////////////////////////////////////disclaimer


                    rectww1 = new RectangleF(80, height_val, 700, 30);
                    // Disclaimer lines resume at numOfRecordPrinted_loop2 and step 20 each. The
                    // height is tested before a line is drawn. At 1040 or more, a 'Cont..' mark
                    // goes at x 690, and the next page picks up from the same line.
                    for (int j = numOfRecordPrinted_loop2; j < dt5t.Rows.Count; j++)
                    {
                        if (height_val >= 1040)
                        {
                            height_val = height_val + 10;

                            rectwww1 = new RectangleF(690, height_val, 200, 30);
                            e.Graphics.DrawString("Cont..", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectwww1);
                            e.HasMorePages = true;
                            y = 35;
                            isrepeated = 1;
                            return;
                        }
                        else
                        {
                            e.HasMorePages = false;

                            // Each disclaimer row is one line in a 700-wide box at x 80, and the
                            // box moves 20 down after each.
                            e.Graphics.DrawString(dt5t.Rows[j][0].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectww1);
                            rectww1 = new RectangleF(80, height_val + 20, 700, 30);
                            height_val = height_val + 20;
                            numOfRecordPrinted_loop2++;

                        }

                    }
                    // A second check after the loop moves the branch title, social logos and
                    // declaration to a new page when the last disclaimer line filled this one. On
                    // that page, both loops find nothing left and the footer starts at 100.
                    if (height_val >= 1040)
                    {
                        height_val = height_val + 10;

                        rectwww1 = new RectangleF(690, height_val, 200, 30);
                        e.Graphics.DrawString("Cont..", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectwww1);
                        e.HasMorePages = true;
                        y = 35;
                        isrepeated = 1;
                        return;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                    // The branch title is drawn 20 below the current position when an active row
                    // with non-empty text exists.
                    if (dts2.Rows.Count > 0 && dts2.Rows[0][0].ToString() != "")
                    {
                        rectww2 = new RectangleF(120, height_val + 20, 700, 30);
                        e.Graphics.DrawString(dts2.Rows[0][0].ToString(), new Font("Arial", 10, FontStyle.Bold), Brushes.Black, rectww2);
                    }








                    height_val = height_val + 40;

                    // The social logos are optional. A missing row or file leaves its image null
                    // so it is skipped, and any error while reading them is swallowed so the page
                    // still completes.
                    Image newImage1 = null;
                    Image newImage2 = null;
                    Image newImage3 = null;

                    try
                    {
                        SQLiteCommand commands = con.CreateCommand();
                        commands.CommandType = CommandType.Text;
                        commands.CommandText = "select masters_status,master_image_path from masters_creation where (masters_status='facebook_logo' or masters_status='instagram_logo'" +
                          " or masters_status='twitter_logo') and status='" + "Active" + "'";
                        commands.ExecuteNonQuery();
                        SQLiteDataAdapter dss1 = new SQLiteDataAdapter(commands);
                        DataTable dtm = new DataTable();
                        dss1.Fill(dtm);
                        // Rows may come in any order. Each one is matched by its status text and
                        // loaded only if its file exists under the application folder.
                        for (int i4 = 0; i4 < dtm.Rows.Count; i4++)
                        {
                            if (dtm.Rows[i4][0].ToString() == "instagram_logo")
                            {
                                if (File.Exists(Application.StartupPath + "/" + dtm.Rows[i4][1].ToString()))
                                {
                                    newImage2 = Image.FromFile(Application.StartupPath + "/" + dtm.Rows[i4][1].ToString());

                                }
                            }
                            if (dtm.Rows[i4][0].ToString() == "facebook_logo")
                            {
                                if (File.Exists(Application.StartupPath + "/" + dtm.Rows[i4][1].ToString()))
                                {
                                    newImage1 = Image.FromFile(Application.StartupPath + "/" + dtm.Rows[i4][1].ToString());

                                }
                            }

                            if (dtm.Rows[i4][0].ToString() == "twitter_logo")
                            {
                                if (File.Exists(Application.StartupPath + "/" + dtm.Rows[i4][1].ToString()))
                                {
                                    newImage3 = Image.FromFile(Application.StartupPath + "/" + dtm.Rows[i4][1].ToString());

                                }
                            }

                        }



                        // Each logo is drawn from its top-left 65 by 40 pixel region only, at x
                        // 170, 370 and 570 on the same line.
                        if (newImage3 != null)
                        {
                            e.Graphics.DrawImage(newImage3, 170, height_val, new System.Drawing.Rectangle(0, 0, 65, 40), GraphicsUnit.Pixel);

                        }
                        if (newImage1 != null)
                        {
                            e.Graphics.DrawImage(newImage1, 370, height_val, new System.Drawing.Rectangle(0, 0, 65, 40), GraphicsUnit.Pixel);
                        }

                        if (newImage2 != null)
                        {
                            e.Graphics.DrawImage(newImage2, 570, height_val, new System.Drawing.Rectangle(0, 0, 65, 40), GraphicsUnit.Pixel);
                        }

                    }
                    catch (Exception)
                    {
                    }

                    // The declaration text is printed only on tax invoices, 80 below the logo
                    // line, and any failure while reading it is ignored.
                    if (IsInvoice == 1)
                    {
                        try
                        {
                            SQLiteCommand commandwe = con.CreateCommand();
                            commandwe.CommandType = CommandType.Text;
                            commandwe.CommandText = "select master_details from masters_creation where  masters_status='declaration' and status='" + "Active" + "'";
                            commandwe.ExecuteNonQuery();
                            SQLiteDataAdapter dasswe = new SQLiteDataAdapter(commandwe);
                            DataTable dtr = new DataTable();
                            dasswe.Fill(dtr);
                            // Only the first declaration row is used, and only when its text is
                            // not empty.
                            if (dtr.Rows.Count != 0)
                            {
                                if (dtr.Rows[0]["master_details"].ToString() != "")
                                {
                                    rectww1 = new RectangleF(230, height_val + 80, 700, 30);
                                    e.Graphics.DrawString(dtr.Rows[0]["master_details"].ToString(), new Font("Arial", 9, FontStyle.Bold), Brushes.Black, rectww1);

                                }
                            }
                        }
                        catch
                        {

                        }

                    }
                    // This point is reached only on the bill's last page, because every page break
                    // returns before here. Clearing the counters, sums and flags lets the next
                    // print start a fresh bill from the first row with the header. Without it, the
                    // next bill's totals would include this one's.
                    numOfRecordPrinted_loop1 = 0;
                    numOfRecordPrinted_loop2 = 0;
                    isrepeated = 0;
                    y = 15;
                    height_val = 0;
                    bill_total = 0;
                    discount_amt = 0;
                    taxable_amt = 0;
                    sgst5 = 0;
                    cgst5 = 0;
                    sgst12 = 0;
                    cgst12 = 0;
                    sgst18 = 0;
                    cgst18 = 0;
                    tax_amt = 0;
                    tot_amt = 0;
                    advance_paid = 0;
                    balance = 0;
                    mop = "";
                    final_mop = "";
                    bal_paid_amount = 0;

                    // The Class1 flags are zeroed once the bill has finished printing.
                    Class1.billflag = 0;
                    Class1.editflag = 0;
                    Class1.combo_edit = 0;
                    Class1.combo_bill = 0;
                    Class1.cr_editflag = 0;
                    IsInvoice = 0;
                    totalsPrinted = false;
                }
            }
            catch (Exception ssf)
            {
                // Any failure shows the full exception text. It then clears the paging counters,
                // totalsPrinted, IsInvoice and the running sums so a retry starts from the first
                // row. The bill-level amounts are left as they are, because a first page reads
                // them again. HasMorePages is only set true just before a return, so printing ends
                // with this page.
                MessageBox.Show(ssf.ToString());
                numOfRecordPrinted_loop1 = 0;
                numOfRecordPrinted_loop2 = 0;
                isrepeated = 0;
                totalsPrinted = false;
                bill_total = 0;
                discount_amt = 0;
                taxable_amt = 0;
                sgst5 = 0;
                cgst5 = 0;
                sgst12 = 0;
                cgst12 = 0;
                sgst18 = 0;
                cgst18 = 0;
                tax_amt = 0;
                IsInvoice = 0;
            }
        }

    }
}
