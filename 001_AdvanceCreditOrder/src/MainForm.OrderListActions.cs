/*
 * Handles clicks on the three action columns of the order list grid, dataGridView3. Each click
 * finds the bill by the id in cell 7. A view click prints the bill through printDocument1 or
 * through a receipt printer. An edit click loads the bill into the combination, advance or credit
 * tab and flags its product lines as being edited. A takeout click either closes and invoices a
 * credit bill on the spot, or loads the bill into a tab where only payment stays open. Every path
 * first reads order_type to tell combination bills from plain ones. Results reach the print
 * handlers and other tabs only through static Class1 fields and the form's controls, so those must
 * be set before printing or switching tabs.
 */
using System;

using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace Advance_Credit_Order
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One SQLite connection from the localdatabase connection string serves every query in all
        /// three branches. The column index decides the action, and the three if blocks test
        /// separate values, so at most one branch runs per click. Clicks on any other column only
        /// open and close the connection. Each branch fetches its own DataGridViewRow from
        /// e.RowIndex and reads the bill id from cell 7 again rather than sharing one lookup.
        /// </summary>
        private void dataGridView3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The indexer returns null when no connection string named localdatabase is
            // configured, and reading ConnectionString from null then throws before any branch
            // runs. Because the connection sits in a using block, it is disposed when the handler
            // leaves, including when an exception escapes one of the branches.
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                // Closing an unopened connection does nothing. The Open that follows is what every
                // command below relies on.
                con.Close();
                con.Open();
                
                // Column 9 views and prints, 10 reopens for edit and 11 hands over. All three read
                // the bill id from cell 7.
                if (e.ColumnIndex == 9) //view
                {
                    int rowindex = e.RowIndex;
                    DataGridViewRow row = dataGridView3.Rows[rowindex];
                    // The id is stored in Class1.bill_id before the settings check, so the print
                    // handlers see this bill even on the receipt path. Convert.ToInt32 needs cell
                    // 7 to hold a whole number. The same cell is also passed as text to the
                    // order_type query below.
                    Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                    // INVOICE_FORMAT is only ever set to 1 here and never reset to 0. Once a
                    // listed setting named ADVANCE_ORDER_AND_INVOICE_FORMAT has been seen, later
                    // views keep the receipt format.
                    List<Class1> clist = JsonConvert.DeserializeObject<List<Class1>>(setting_list);
                    // setting_list is a JSON text kept on the form and turned back into a list of
                    // Class1 objects on every view click. Only setting_name is looked at. The loop
                    // does not stop at a match, so every remaining setting still runs error_check
                    // before the IsError test.
                    foreach (Class1 c in clist)
                    {
                        // A new Basic_Functions object is made for each setting, and error_check
                        // is called on it once. A list of five settings therefore runs the check
                        // five times. Only the Class1.IsError value left behind after the last
                        // call decides whether the view goes ahead.
                        Advance_Credit_Order.functions.Basic_Functions newcom = new Advance_Credit_Order.functions.Basic_Functions();
                        newcom.error_check();
                        // The name test is an exact, case-sensitive string match. The setting's
                        // value is never read here, so the setting only has to be present for the
                        // receipt format to be chosen.
                        if (c.setting_name == "ADVANCE_ORDER_AND_INVOICE_FORMAT")
                        {
                            Class1.INVOICE_FORMAT = 1;
                        }
                    }
                    // IsError is set elsewhere; error_check runs once per setting before this
                    // test. An empty setting list skips that call and leaves IsError as it was.
                    if (Class1.IsError == 1)
                    {
                        // When the error flag is set the view stops at this message. Nothing is
                        // printed, and none of the Class1 print flags (combo_view, viewflag,
                        // DefaultPrinter) are changed by this click.
                        MessageBox.Show("Internal Error! Contact Administrator..");
                    }
                    else
                    {
                        // order_type is "0" for a plain bill. For a combination bill it holds the
                        // combination id, which the edit and takeout branches convert to an int
                        // and look up in the combination table. The view branch only needs to know
                        // whether the value is "0" or not.
                        SQLiteCommand command1 = con.CreateCommand();
                        command1.CommandType = CommandType.Text;
                        command1.CommandText = "SELECT order_type FROM product_billdetail where bill_id=@bill_id";
                        command1.Parameters.AddWithValue("@bill_id", row.Cells[7].Value.ToString());
                        // The rows come from the adapter Fill below, which executes the command
                        // itself.
                        command1.ExecuteNonQuery();
                        DataTable newdata = new DataTable();
                        SQLiteDataAdapter ocdb = new SQLiteDataAdapter(command1);
                        ocdb.Fill(newdata);
                        int type = 0;
                        // type becomes 1 when any returned order_type is not "0", which marks a
                        // combination order. No rows, or only "0", keeps the plain path.
                        for (int i = 0; i < newdata.Rows.Count; i++)
                        {
                            if (newdata.Rows[i][0].ToString() != "0")
                            {
                                type = 1;
                            }
                        }
                        // This try covers only the printing steps. The settings loop and the
                        // order_type query above run outside it, so failures there are not turned
                        // into the message box that this catch shows.
                        try
                        {
                            if (type == 1)
                            {
                                // combo_view and combo_bill_id are set before printing so that the
                                // print handler on printDocument1 can tell it is drawing a
                                // combination bill.
                                Class1.combo_view = 1;
                                Class1.combo_bill_id = Convert.ToInt32(row.Cells[7].Value);
                                // New dialogs are created on every click, but printDocument1 is
                                // the form's single document. The page size set on it, and the
                                // Class1 flags that tell its handler what to draw, therefore carry
                                // over to any later print from this form.
                                PrintDialog printDialog1 = new PrintDialog();
                                PrintPreviewDialog previewDialog = new PrintPreviewDialog();
                                // PaperSize takes hundredths of an inch, so 840 by 1240 is 8.4 by
                                // 12.4 inches.
                                this.printDocument1.DefaultPageSettings.PaperSize = new PaperSize("MyPaper", 840, 1240);
                                // The preview opens maximized and is also sized to the form's
                                // current size. That size applies if the user restores the preview
                                // window from maximized.
                                previewDialog.WindowState = FormWindowState.Maximized;
                                previewDialog.ClientSize = this.Size;
                                // no_print_button is given the preview before its document is
                                // attached and before ShowDialog. Whatever it changes on the
                                // dialog is already in place when the preview first appears.
                                no_print_button(previewDialog);
                                previewDialog.Document = printDocument1;
                                // The preview is modal. The print dialog opens only after it is
                                // closed, and cancelling that dialog prints nothing.
                                previewDialog.ShowDialog();
                                // Giving the same document to the print dialog makes the dialog
                                // edit printDocument1's PrinterSettings. The printer the user
                                // picks is therefore the one Print uses on the next line.
                                printDialog1.Document = printDocument1;
                                if (printDialog1.ShowDialog() == DialogResult.OK)
                                {
                                    // Print raises the document's print events a second time after
                                    // the preview. The Class1 values set above are unchanged
                                    // between the two runs, so both render the same bill.
                                    printDocument1.Print();
                                }
                            }
                            else
                            {
                                // viewflag and bill_id tell the print handler which bill to draw
                                // for a plain order.
                                Class1.viewflag = 1;
                                Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                                // A format value of 0 sends the plain bill through printDocument1,
                                // in the same way as the combination path. Any other value, which
                                // the settings loop can only set to 1, uses CReceipt_Order. The
                                // preview in both cases still shows printDocument1.
                                if (Class1.INVOICE_FORMAT == 0)
                                {
                                    PrintDialog printDialog1 = new PrintDialog();
                                    PrintPreviewDialog previewDialog = new PrintPreviewDialog();
                                    this.printDocument1.DefaultPageSettings.PaperSize = new PaperSize("MyPaper", 840, 1240);
                                    previewDialog.WindowState = FormWindowState.Maximized;
                                    previewDialog.ClientSize = this.Size;
                                    no_print_button(previewDialog);
                                    previewDialog.Document = printDocument1;
                                    previewDialog.ShowDialog();
                                    printDialog1.Document = printDocument1;
                                    if (printDialog1.ShowDialog() == DialogResult.OK)
                                    {
                                        printDocument1.Print();
                                    }
                                }
                                else
                                {
                                    // A fresh CReceipt_Order is made for each view. It gets the
                                    // settings list here and the chosen printer name through
                                    // Class1.DefaultPrinter further down. print_call runs only if
                                    // the print dialog is confirmed.
                                    CReceipt_Order cr = new CReceipt_Order();
                                    // The receipt printer gets the settings serialized from sett,
                                    // which is separate from the setting_list read above.
                                    cr.setting_list = JsonConvert.SerializeObject(sett);
                                    PrintDialog printDialog1 = new PrintDialog();
                                    PrintPreviewDialog previewDialog = new PrintPreviewDialog();
                                    // The preview still renders printDocument1, using the viewflag
                                    // and bill_id set above, before the receipt printer is chosen.
                                    // The page size is reset to 840 by 1240 here as well.
                                    this.printDocument1.DefaultPageSettings.PaperSize = new PaperSize("MyPaper", 840, 1240);
                                    previewDialog.WindowState = FormWindowState.Maximized;
                                    previewDialog.ClientSize = this.Size;
                                    no_print_button(previewDialog);
                                    previewDialog.Document = printDocument1;
                                    previewDialog.ShowDialog();
                                    // No Document is attached here. The dialog is used only to
                                    // pick a printer, whose name print_call reads from
                                    // Class1.DefaultPrinter.
                                    if (printDialog1.ShowDialog() == DialogResult.OK)
                                    {
                                        // PrinterSettings on the dialog reflects the printer the
                                        // user picked in the dialog. Only its name is taken from
                                        // it and passed on.
                                        var selectedPrinterName = printDialog1.PrinterSettings;
                                        var printerName = selectedPrinterName.PrinterName;
                                        // DefaultPrinter is a static field. The name chosen here
                                        // stays set after this click, for later receipt prints and
                                        // for any other code that reads it.
                                        Class1.DefaultPrinter = printerName;
                                        cr.print_call();
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // The full exception text, including the stack, is shown to staff.
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }//view

                // Edit path. The order_type of the bill in cell 7 picks the tab: a combination
                // bill goes to tabPage15, a plain non-credit bill to tabPage1, and a credit bill
                // to tabPage2. Each reopens only when its delivery date is today or later.
                // Otherwise a refusal message is shown and the tab is not switched.
                if (e.ColumnIndex == 10)//data edit
                {
                    // This outer try catches failures before the tab-specific branches, such as a
                    // bad id in cell 7 or a combination id with no combination row. The
                    // combination and credit branches also have their own try blocks inside it.
                    try
                    {
                        int rowindex = e.RowIndex;
                        DataGridViewRow row = dataGridView3.Rows[rowindex];

                        SQLiteCommand command1 = con.CreateCommand();
                        command1.CommandType = CommandType.Text;
                        command1.CommandText = "SELECT order_type FROM product_billdetail where bill_id=@bill_id";
                        command1.Parameters.AddWithValue("@bill_id", row.Cells[7].Value.ToString());
                        command1.ExecuteNonQuery();
                        DataTable newdata = new DataTable();
                        SQLiteDataAdapter ocdb = new SQLiteDataAdapter(command1);
                        ocdb.Fill(newdata);
                        int type = 0;
                        for (int i = 0; i < newdata.Rows.Count; i++)
                        {
                            if (newdata.Rows[i][0].ToString() != "0")
                            {
                                type = 1;
                                // The combination id is always taken from row 0, even while
                                // looping. With one header row per bill this matches row i.
                                Class1.combination_id = Convert.ToInt32(newdata.Rows[0][0]);
                                // The combination row is fetched again for each non-zero
                                // order_type row, using row 0's id every time. The loop has no
                                // break, so with several matching rows Combo is set and its
                                // handler called once per row.
                                SQLiteCommand command2 = con.CreateCommand();
                                command2.CommandType = CommandType.Text;
                                command2.CommandText = "SELECT * FROM combination where comb_id='" + Class1.combination_id + "'";
                                command2.ExecuteNonQuery();
                                DataTable comb = new DataTable();
                                SQLiteDataAdapter or = new SQLiteDataAdapter(command2);
                                or.Fill(comb);
                                // Column 1 of the combination row is what Combo shows. Calling the
                                // handler directly loads that combination before the bill rows are
                                // added. A comb_id with no combination row makes Rows[0] throw.
                                Combo.Text = comb.Rows[0][1].ToString();
                                Combo_SelectedIndexChanged(sender, e);

                            }
                        }
                        // type stays 0 when order_type is "0", and also when no product_billdetail
                        // row matches the id. In that second case the plain branch runs, its join
                        // finds no rows, and Rows[0] throws into the outer catch.
                        if (type == 1)
                        {
                            try
                            {
                                // combo_edit is raised before the query runs. It therefore stays 1
                                // even when the delivery date is refused or an exception is
                                // caught, and it is set to 1 again after a successful load.
                                Class1.combo_edit = 1;
                                // Formatting today as yyyy-MM-dd and parsing it back gives today
                                // at midnight. That midnight value is the lower bound for the
                                // delivery date test below.
                                string date = DateTime.Now.ToString("yyyy-MM-dd");
                                Class1.combo_bill_id = Convert.ToInt32(row.Cells[7].Value);
                                SQLiteCommand command = con.CreateCommand();
                                command.CommandType = CommandType.Text;
                                // Every ordinal read from tbl below depends on this select list: 0
                                // bill_id, 11 cust_name, 12 cust_phone, 13 cust_gst, 25
                                // total_amount, 26 advance_amount, 27 balance_amount, 31 mop, 40
                                // to 45 cheque and NEFT fields, 48 delivery_date, 49
                                // delivery_time, 54 msg, 67 cat_name, 79 quantity, 81 disc_per, 91
                                // pr_id, 93 disc_type, 95 product_no and 96 cust_address. Adding,
                                // removing or reordering a column shifts all of them. The join
                                // returns one row per billed product with cat_name not '0', and
                                // the bill header repeats on each row, so header values are read
                                // from row 0. With no such products, Rows[0] throws and the catch
                                // shows the exception.
                                command.CommandText = "SELECT pb.bill_id,pb.bno,pb.bill_no,pb.bill_date,pb.bill_time,pb.in_no,pb.invoice_no,pb.invoice_date,pb.invoice_time,pb.edit_date,pb.edit_time,pb.cust_name,pb.cust_phone,pb.cust_gst,pb.album_no,pb.shape,pb.remarks,pb.ord_taken_by,pb.ord_edited_by,pb.total_basic_price,pb.disc_total_amt,pb.basic_aft_disc,pb.tax_aft_disc,pb.disc_given_by,pb.disc_given_to,pb.total_amount,pb.advance_amount,pb.balance_amount,pb.paid_amt,pb.total_paid_amount,pb.refunded_amt,pb.mop,pb.final_mop,pb.multi_paytm,pb.multi_card,pb.multi_cash,pb.multi_phonepay,pb.nc_cust_name,pb.nc_cust_phone,pb.nc_approved_by,pb.cheque_no,pb.cheque_date,pb.cheque_bank,pb.neft_trans_no,pb.neft_date,pb.neft_amount,pb.credit_cust_name,pb.credit_cust_phone,pb.delivery_date,pb.delivery_time,pb.delivery_day,pb.delivery_mode,pb.picked_up_name,pb.picked_up_id,pb.msg,pb.ord_remarks,pb.cancelled_date,pb.refunded_date,pb.status,pb.stlmnt_status,pb.stlmnt_date,pb.branch,pb.re_print,pb.sync_status,pb.user_id,pb.order_type,bp.bill_pr_id,bp.cat_name,bp.product_name,bp.hsn_code,bp.uom,bp.basic_rate,bp.tax_percentage,bp.sgst_tax,bp.sgst_base_tax_amt,bp.cgst_tax,bp.cgst_base_tax_amt,bp.basic_price,bp.pc_qty,bp.quantity,bp.price,bp.disc_per,bp.disc_amount,bp.item_taxable_amt,bp.sgst_tax_amount,bp.cgst_tax_amount,bp.item_tax_amt,bp.total_price,bp.bill_status,bp.sd_status,bp.bill_id,bp.pr_id,bp.edit_status,bp.disc_type,bp.sales_type,bp.product_no,pb.cust_address FROM product_billdetail pb,billed_product bp where pb.bill_id=@bill_id and pb.bill_id=bp.bill_id and bp.cat_name!='0'";
                                command.Parameters.AddWithValue("@bill_id", row.Cells[7].Value.ToString());
                                command.ExecuteNonQuery();
                                DataTable tbl = new DataTable();
                                SQLiteDataAdapter ord = new SQLiteDataAdapter(command);
                                ord.Fill(tbl);
                                // Comparing against today's date at midnight allows delivery today
                                // or later. A date-only stored value for today compares equal and
                                // passes; a past date shows the refusal message.
                                if (Convert.ToDateTime(tbl.Rows[0][48]) >= Convert.ToDateTime(date))
                                {
                                    // Header fields are copied from row 0 into the combination
                                    // tab's controls. bill_id.Text is filled first because the
                                    // later edit_status update uses it as its key.
                                    bill_id.Text = tbl.Rows[0][0].ToString();
                                    bno.Text = tbl.Rows[0][1].ToString();
                                    // A bill_date that Convert.ToDateTime cannot parse throws
                                    // here, and the catch of this try shows it. Fields filled
                                    // before this point keep their new text.
                                    dateTimePicker14.Value = Convert.ToDateTime(tbl.Rows[0][3]);
                                    textBox91.Text = tbl.Rows[0][2].ToString();
                                    c_album_no.Text = tbl.Rows[0][14].ToString();
                                    c_shape.Text = tbl.Rows[0][15].ToString();
                                    c_remark.Text = tbl.Rows[0][16].ToString();
                                    c_cust_name.Text = tbl.Rows[0][11].ToString();
                                    c_cust_mbl.Text = tbl.Rows[0][12].ToString();
                                    // Ordinal 96 is cust_address, which exists only in the edit
                                    // queries' select lists. Both takeout queries stop at ordinal
                                    // 95.
                                    textBox11.Text = tbl.Rows[0][96].ToString();

                                    if (tbl.Rows[0][13].ToString() != "0")
                                    {
                                        c_cust_gst.Text = tbl.Rows[0][13].ToString();
                                    }
                                    else
                                    {
                                        c_cust_gst.Text = "0";
                                    }

                                    //delivery
                                    if (c_delivery_dt.Value == DateTime.Today)
                                    {
                                        // The test reads the picker's current value, before
                                        // anything from this bill is written to it. When the
                                        // picker shows exactly today at midnight, it moves to now.
                                        // Otherwise the stored delivery_date text is tried, and a
                                        // parse failure is ignored, leaving the old date.
                                        c_delivery_dt.Value = DateTime.Now;
                                        c_delivery_time.Text = tbl.Rows[0][49].ToString();
                                    }
                                    else //postdated
                                    {
                                        try
                                        {
                                            // Setting Text makes the picker parse the string into
                                            // its date value. The empty catch keeps the previous
                                            // date when the stored text cannot be parsed.
                                            c_delivery_dt.Text = tbl.Rows[0][48].ToString();

                                        }
                                        catch { }
                                    }
                                    // delivery_time is written again after the if/else, so both
                                    // branches end with the stored time in the box, whichever
                                    // branch ran.
                                    c_delivery_time.Text = tbl.Rows[0][49].ToString();
                                    // Ordinal 54 is msg, the order message shown on the
                                    // combination tab.
                                    c_message.Text = tbl.Rows[0][54].ToString();
                                    //mop
                                    foreach (RadioButton rdbtn in tableLayoutPanel14.Controls.OfType<RadioButton>())
                                    {
                                        // Every radio button whose text equals the stored mop is
                                        // checked and coloured. If none matches, no mode is
                                        // preselected and combo_ExPayment keeps the value it held
                                        // before this click.
                                        if (rdbtn.Text == tbl.Rows[0][31].ToString())
                                        {
                                            rdbtn.Checked = true;
                                            rdbtn.BackColor = Color.LightGreen;
                                            // Class1.combo_ExPayment takes the saved mode text,
                                            // such as "CHEQUE" or "MULTI". It is set only inside
                                            // this match.
                                            Class1.combo_ExPayment = rdbtn.Text;
                                            if (rdbtn.Text == "CHEQUE")
                                            {
                                                // The cheque number, date and bank come from
                                                // ordinals 40, 41 and 42. The date text is parsed by
                                                // the picker's Text setter, and a value it cannot
                                                // parse throws to the catch of this try.
                                                c_cq_num.Text = tbl.Rows[0][40].ToString();
                                                dateTimePicker2.Text = tbl.Rows[0][41].ToString();
                                                c_cq_bank.Text = tbl.Rows[0][42].ToString();
                                                // A cheque number that is not numeric throws here,
                                                // and the catch shows it. The fields set just before
                                                // stay filled.
                                                Class1.c_cq_num_val = Convert.ToInt64(tbl.Rows[0][40]);
                                                Class1.c_cq_bank_val = tbl.Rows[0][42].ToString();
                                                Class1.c_cq_date = tbl.Rows[0][41].ToString();

                                            }
                                            if (rdbtn.Text == "NEFT")
                                            {
                                                // NEFT uses ordinals 43, 44 and 45 for transaction
                                                // number, date and amount. The amount box is
                                                // overwritten further down by the summed last
                                                // payment.
                                                c_neft_tr_num.Text = tbl.Rows[0][43].ToString();
                                                dateTimePicker1.Text = tbl.Rows[0][44].ToString();
                                                c_neft_amt.Text = tbl.Rows[0][45].ToString();
                                                // The NEFT transaction number must parse as a 64-bit
                                                // integer, or the load stops here.
                                                Class1.c_neft_tr_num_val = Convert.ToInt64(tbl.Rows[0][43]);
                                                Class1.c_neft_date_val = tbl.Rows[0][44].ToString();
                                                Class1.c_neft_payment_val = tbl.Rows[0][45].ToString();

                                            }
                                        }
                                    }
                                    //data grid view
                                    Bitmap img = new Bitmap(Application.StartupPath + "/remove.png");
                                    // dataGridView4 is not cleared here, so the image cell at
                                    // index i matches the new row only when the grid starts empty.
                                    for (int i = 0; i <= tbl.Rows.Count - 1; i++)
                                    {
                                        // Values go into dataGridView4 by position, in this order:
                                        // pr_id, product_name, uom and quantity; a null for the
                                        // image slot; then cat_name, basic_rate, item_taxable_amt,
                                        // tax_percentage, item_tax_amt, the SGST and CGST rates
                                        // and base amounts, the two tax amounts, basic_price,
                                        // total_price, hsn_code and product_no. These are the
                                        // stored billed figures, not recomputed ones. The order
                                        // must match the grid's columns.
                                        dataGridView4.Rows.Add(tbl.Rows[i][91].ToString(), tbl.Rows[i][68].ToString(), tbl.Rows[i][70].ToString(), tbl.Rows[i][79].ToString(), null, tbl.Rows[i][67].ToString(), tbl.Rows[i][71].ToString(), tbl.Rows[i][83].ToString(), tbl.Rows[i][72].ToString(), tbl.Rows[i][86].ToString(), tbl.Rows[i][73].ToString(), tbl.Rows[i][75].ToString(), tbl.Rows[i][74].ToString(), tbl.Rows[i][76].ToString(), tbl.Rows[i][84].ToString(), tbl.Rows[i][85].ToString(), tbl.Rows[i][77].ToString(), tbl.Rows[i][87].ToString(), tbl.Rows[i][69].ToString(), tbl.Rows[i][95].ToString());
                                        ((DataGridViewImageCell)dataGridView4.Rows[i].Cells[4]).Value = img;
                                    }
                                    // The totals are recalculated only after every row is added.
                                    combo_calculation();
                                    SQLiteCommand command_1 = con.CreateCommand();
                                    command_1.CommandType = CommandType.Text;
                                    // All product lines of the bill are flagged edit_status '1'
                                    // while it is open for editing. bill_id.Text was filled from
                                    // row 0 above, so it holds the same id.
                                    command_1.CommandText = "UPDATE  billed_product SET edit_status='1' where bill_id =@bill_id";
                                    command_1.Parameters.AddWithValue("@bill_id", bill_id.Text);
                                    command_1.ExecuteNonQuery();
                                    SQLiteCommand command_2 = con.CreateCommand();
                                    command_2.CommandType = CommandType.Text;
                                    // Sums the multi_payment of every row that shares the bill's
                                    // largest paid_amount. Split rows of one payment carry the
                                    // same paid_amount. For example, CASH 300 and CARD 200 both
                                    // recorded with paid_amount 500 sum to 500, the last advance
                                    // shown below. With no payment rows, the sum is DBNull and the
                                    // text becomes empty.
                                    command_2.CommandText = "select sum(multi_payment) from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                                    // The id for this query comes from the result row instead of
                                    // the grid cell. Both name the same bill, because the join
                                    // above filtered on that id.
                                    command_2.Parameters.AddWithValue("@bill_id", tbl.Rows[0][0].ToString());
                                    SQLiteDataAdapter oda = new SQLiteDataAdapter(command_2);
                                    DataTable tblom = new DataTable();
                                    oda.Fill(tblom);
                                    // The advance boxes are filled only when a radio button text
                                    // matches the stored mop. With no match, c_last_paid_advance
                                    // and c_advance keep whatever text they held before.
                                    foreach (RadioButton rdbtn in tableLayoutPanel14.Controls.OfType<RadioButton>())
                                    {
                                        if (rdbtn.Text == tbl.Rows[0][31].ToString())
                                        {
                                            if (rdbtn.Text == "NEFT")
                                            {
                                                // For NEFT, the summed last payment replaces the
                                                // neft_amount written from ordinal 45 above, so the
                                                // NEFT box shows the latest advance rather than the
                                                // stored NEFT amount.
                                                c_last_paid_advance.Text = tblom.Rows[0][0].ToString();
                                                c_neft_amt.Text = tblom.Rows[0][0].ToString();
                                            }
                                            // This if/else is separate from the NEFT test, so a
                                            // NEFT bill also takes the else branch below. It gets
                                            // c_last_paid_advance written again and c_advance set
                                            // to the same sum.
                                            if (rdbtn.Text == "MULTI")
                                            {
                                                SQLiteCommand command_3 = con.CreateCommand();
                                                command_3.CommandType = CommandType.Text;
                                                // This lists each split of the latest payment, with
                                                // its type, amount and payment_id. It uses the same
                                                // largest-paid_amount rule as the sum query, so it
                                                // returns the same rows that were added into that
                                                // sum.
                                                command_3.CommandText = "select payment_types,multi_payment,payment_id from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                                                command_3.Parameters.AddWithValue("@bill_id", tbl.Rows[0][0]);
                                                DataTable tblsq = new DataTable();
                                                SQLiteDataAdapter odb = new SQLiteDataAdapter(command_3);
                                                odb.Fill(tblsq);
                                                // If several rows share a payment type, the last one
                                                // wins for both amount and id. Types other than the
                                                // four listed are ignored.
                                                foreach (DataRow row1 in tblsq.Rows)
                                                {
                                                    if (row1[0].ToString() == "CARD")
                                                    {
                                                        // Amounts and ids go into the c_-prefixed Class1
                                                        // fields used by the combination tab. The advance
                                                        // edit further down fills the unprefixed fields
                                                        // instead. A type absent from the result leaves its
                                                        // field unchanged.
                                                        Class1.c_multi_card_val = Convert.ToDouble(row1[1]);
                                                        Class1.c_multi_cardID = Convert.ToInt32(row1[2]);
                                                    }
                                                    if (row1[0].ToString() == "CASH")
                                                    {
                                                        Class1.c_multi_cash_val = Convert.ToDouble(row1[1]);
                                                        Class1.c_multi_cashID = Convert.ToInt32(row1[2]);
                                                    }
                                                    if (row1[0].ToString() == "PAYTM")
                                                    {
                                                        Class1.c_multi_paytm_val = Convert.ToDouble(row1[1]);
                                                        Class1.c_multi_paytmID = Convert.ToInt32(row1[2]);
                                                    }
                                                    if (row1[0].ToString() == "PHONEPE")
                                                    {
                                                        Class1.c_multi_phonepe_val = Convert.ToDouble(row1[1]);
                                                        Class1.c_multi_phonepeID = Convert.ToInt32(row1[2]);
                                                    }
                                                }
                                                c_last_paid_advance.Text = tblom.Rows[0][0].ToString();
                                                c_advance.Text = tblom.Rows[0][0].ToString();
                                            }
                                            else
                                            {
                                                c_last_paid_advance.Text = tblom.Rows[0][0].ToString();
                                                c_advance.Text = tblom.Rows[0][0].ToString();
                                            }

                                        }
                                    }
                                    textBox80.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                    textBox84.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                    textBox25.Text = Convert.ToDouble(tbl.Rows[0][27]).ToString();
                                    // The tab switch happens only after every field and grid row
                                    // is filled. SelectTab by name needs a page called tabPage15
                                    // in tabControl1.
                                    tabControl1.SelectTab("tabPage15");
                                    tabPage15.Focus();
                                    // combo_bill_id and combo_edit are written again with the same
                                    // values set at the start of this try.
                                    Class1.combo_bill_id = Convert.ToInt32(row.Cells[7].Value);
                                    Class1.combo_edit = 1;
                                }
                                else
                                {
                                    // Combo was already changed and its handler run above, and
                                    // combo_edit is 1. This refusal undoes neither.
                                    MessageBox.Show("COULD NOT PROCESS THE ORDER...");
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                        }
                        else if (type == 0)
                        {
                            // Cell 8 holds the order kind. "CREDIT" opens the credit tab; anything
                            // else opens the advance tab.
                            if (row.Cells[8].Value.ToString() != "CREDIT")
                            {
                                // date is the same midnight-today bound as in the combination
                                // edit, built by formatting and parsing back.
                                string date = DateTime.Now.ToString("yyyy-MM-dd");
                                // The list of delivery times is emptied before the stored time
                                // text is written into Delivery_time further down.
                                Delivery_time.Items.Clear();
                                // editflag is raised and the last-paid advance label and box are
                                // shown before the query runs. They stay that way even if the
                                // order is then refused or the load fails.
                                Class1.editflag = 1;
                                label71.Visible = true;
                                lp_advance.Visible = true;
                                SQLiteCommand command = con.CreateCommand();
                                command.CommandType = CommandType.Text;
                                // Same column layout as the combination edit query: 48 is
                                // delivery_date, 93 disc_type, 81 disc_per, 79 quantity, 71
                                // basic_rate, 72 tax_percentage and 96 cust_address. Keep the
                                // ordinals used below in step with this list.
                                command.CommandText = "SELECT pb.bill_id,pb.bno,pb.bill_no,pb.bill_date,pb.bill_time,pb.in_no,pb.invoice_no,pb.invoice_date,pb.invoice_time,pb.edit_date,pb.edit_time,pb.cust_name,pb.cust_phone,pb.cust_gst,pb.album_no,pb.shape,pb.remarks,pb.ord_taken_by,pb.ord_edited_by,pb.total_basic_price,pb.disc_total_amt,pb.basic_aft_disc,pb.tax_aft_disc,pb.disc_given_by,pb.disc_given_to,pb.total_amount,pb.advance_amount,pb.balance_amount,pb.paid_amt,pb.total_paid_amount,pb.refunded_amt,pb.mop,pb.final_mop,pb.multi_paytm,pb.multi_card,pb.multi_cash,pb.multi_phonepay,pb.nc_cust_name,pb.nc_cust_phone,pb.nc_approved_by,pb.cheque_no,pb.cheque_date,pb.cheque_bank,pb.neft_trans_no,pb.neft_date,pb.neft_amount,pb.credit_cust_name,pb.credit_cust_phone,pb.delivery_date,pb.delivery_time,pb.delivery_day,pb.delivery_mode,pb.picked_up_name,pb.picked_up_id,pb.msg,pb.ord_remarks,pb.cancelled_date,pb.refunded_date,pb.status,pb.stlmnt_status,pb.stlmnt_date,pb.branch,pb.re_print,pb.sync_status,pb.user_id,pb.order_type,bp.bill_pr_id,bp.cat_name,bp.product_name,bp.hsn_code,bp.uom,bp.basic_rate,bp.tax_percentage,bp.sgst_tax,bp.sgst_base_tax_amt,bp.cgst_tax,bp.cgst_base_tax_amt,bp.basic_price,bp.pc_qty,bp.quantity,bp.price,bp.disc_per,bp.disc_amount,bp.item_taxable_amt,bp.sgst_tax_amount,bp.cgst_tax_amount,bp.item_tax_amt,bp.total_price,bp.bill_status,bp.sd_status,bp.bill_id,bp.pr_id,bp.edit_status,bp.disc_type,bp.sales_type,bp.product_no,pb.cust_address FROM product_billdetail pb,billed_product bp where pb.bill_id=@bill_id and pb.bill_id=bp.bill_id and bp.cat_name!='0'";
                                command.Parameters.AddWithValue("@bill_id", row.Cells[7].Value.ToString());
                                command.ExecuteNonQuery();
                                DataTable tbl = new DataTable();
                                SQLiteDataAdapter ord = new SQLiteDataAdapter(command);
                                ord.Fill(tbl);
                                // Only orders whose delivery date is today or later can be
                                // reopened. Earlier ones fall through to the refusal message.
                                if (Convert.ToDateTime(tbl.Rows[0][48]) >= Convert.ToDateTime(date))
                                {
                                    // Class1.bill_id is set here and again near the end of this
                                    // branch. Both values come from cell 7.
                                    Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                                    // label78 receives the bill id. The edit_status update inside
                                    // the product loop reads it, so it must be filled before that
                                    // loop starts.
                                    label78.Text = tbl.Rows[0][0].ToString();
                                    label64.Text = tbl.Rows[0][1].ToString();
                                    dateTimePicker9.Value = Convert.ToDateTime(tbl.Rows[0][3]);
                                    textBox46.Text = tbl.Rows[0][2].ToString();
                                    Album_no.Text = tbl.Rows[0][14].ToString();
                                    Shape.Text = tbl.Rows[0][15].ToString();
                                    Remarks.Text = tbl.Rows[0][16].ToString();
                                    cust_name.Text = tbl.Rows[0][11].ToString();
                                    cust_phone.Text = tbl.Rows[0][12].ToString();
                                    cust_GST.Text = tbl.Rows[0][13].ToString();
                                    textBox8.Text = tbl.Rows[0][96].ToString();
                                    // textBox1 gets ordinal 23, disc_given_by. The takeout path
                                    // fills the same box from the same column.
                                    textBox1.Text = tbl.Rows[0][23].ToString();
                                    // Unlike the combination tab, Delivery_date is set straight
                                    // from the stored date. When that date is today, it is then
                                    // moved to the current time, so a same-day delivery shows now
                                    // rather than midnight.
                                    Delivery_date.Value = Convert.ToDateTime(tbl.Rows[0][48]);
                                    if (Delivery_date.Value == DateTime.Today)
                                    {
                                        Delivery_date.Value = DateTime.Now;
                                    }
                                    Delivery_time.Text = tbl.Rows[0][49].ToString();
                                    Message.Text = tbl.Rows[0][54].ToString();
                                    // The four total boxes start at "0". The product loop and
                                    // finalcalculation then rebuild them from the grid, and
                                    // Total_taxAmt is finally overwritten with the stored value.
                                    Total_basic.Text = "0";
                                    Total_disc.Text = "0";
                                    Total_taxableAmt.Text = "0";
                                    Total_taxAmt.Text = "0";
                                    // Same text match on mop as in the combination tab, but on the
                                    // advance tab's panel.
                                    foreach (RadioButton rdbtn in tableLayoutPanel1.Controls.OfType<RadioButton>())
                                    {
                                        if (rdbtn.Text == tbl.Rows[0][31].ToString())
                                        {
                                            rdbtn.Checked = true;
                                            // DarkGreen marks the selected mode on this tab, while
                                            // the combination tab uses LightGreen.
                                            rdbtn.BackColor = Color.DarkGreen;
                                            Class1.ExPayment = rdbtn.Text;
                                            if (rdbtn.Text == "CHEQUE")
                                            {
                                                textBox29.Text = tbl.Rows[0][40].ToString();
                                                dateTimePicker4.Text = tbl.Rows[0][41].ToString();
                                                textBox27.Text = tbl.Rows[0][42].ToString();
                                                // A cheque number that does not parse as a 64-bit
                                                // integer throws to the outer catch of the edit
                                                // branch. The tab is then not switched, though the
                                                // fields filled so far keep their text.
                                                Class1.cq_num_val = Convert.ToInt64(tbl.Rows[0][40]);
                                                Class1.cq_bank_val = tbl.Rows[0][42].ToString();
                                                Class1.cq_date = tbl.Rows[0][41].ToString();

                                            }
                                            if (rdbtn.Text == "NEFT")
                                            {
                                                textBox28.Text = tbl.Rows[0][43].ToString();
                                                dateTimePicker3.Text = tbl.Rows[0][44].ToString();
                                                textBox26.Text = tbl.Rows[0][45].ToString();
                                                // The NEFT transaction number must parse as a 64-bit
                                                // integer. Otherwise the load stops here, as with
                                                // the cheque number.
                                                Class1.neft_tr_num_val = Convert.ToInt64(tbl.Rows[0][43]);
                                                Class1.neft_date_val = tbl.Rows[0][44].ToString();
                                                Class1.neft_payment_val = tbl.Rows[0][45].ToString();
                                            }
                                        }
                                    }
                                    // The grid is cleared first, so a reopened bill does not add
                                    // to rows already there. The row index used for the image cell
                                    // relies on this.
                                    dataGridView1.Rows.Clear();
                                    // The remove image is loaded from the application's startup
                                    // folder on every edit click. A missing remove.png makes the
                                    // Bitmap constructor throw before any row is added.
                                    Bitmap img = new Bitmap(Application.StartupPath + "/remove.png");
                                    for (int i = 0; i <= tbl.Rows.Count - 1; i++)
                                    {
                                        // Every working value is reset to 0 for each product row,
                                        // so nothing carries over from one line to the next. This
                                        // matters for price, which some disc_type values leave
                                        // untouched.
                                        double price = 0;
                                        double tax_rate = 0;
                                        double view_tax = 0;
                                        double view_basic_price = 0;
                                        double each_cgst = 0;
                                        double sgst_amt = 0;
                                        double cgst_amt = 0;
                                        double each_item_disc_amt = 0;
                                        double item_amt_bfrTax = 0;
                                        double tax_amt = 0;
                                        double item_sgst_amt = 0;
                                        double item_cgst_amt = 0;
                                        double total_amt = 0;
                                        double row_price = 0;
                                        double row_tax_amt = 0;
                                        double row_total_amt = 0;

                                        // Rate, tax percent, price, category and HSN come from the
                                        // current product row, not from the bill. A pr_id with no
                                        // product row makes Rows[0] throw.
                                        SQLiteCommand product_command = new SQLiteCommand("select discount_perc,basic_rate,basic_tax_percent,price,pr_cat_id,hsn_code from product where pr_id=@pr_id", con);
                                        product_command.Parameters.AddWithValue("@pr_id", tbl.Rows[i][91].ToString());
                                        product_command.ExecuteNonQuery();
                                        SQLiteDataAdapter returns = new SQLiteDataAdapter(product_command);
                                        DataTable tblrr = new DataTable();
                                        returns.Fill(tblrr);
                                        // The discount type is taken from row 0 and applied to
                                        // every product row, so a bill is assumed to carry one
                                        // disc_type. Here price holds the discount percent, not an
                                        // amount.
                                        if (tbl.Rows[0][93].ToString() == "CAT")
                                        {
                                            // tbl.Rows[0][0] is the bill id. This test is true
                                            // only for a bill stored with id 0; otherwise the
                                            // product's current discount_perc becomes the percent.
                                            if (tbl.Rows[0][0].ToString() == "0")
                                            {
                                                price = 0;
                                            }
                                            else
                                            {
                                                // For example, a product with discount_perc 10 gives
                                                // price 10, which the formulas below treat as a 10
                                                // percent discount.
                                                price = Convert.ToDouble(tblrr.Rows[0][0]);
                                            }
                                            // The CAT checkbox is ticked and enabled, and its
                                            // CheckedChanged handler is called directly, once per
                                            // product row, while the grid is still being built.
                                            cat_disc.Checked = true;
                                            cat_disc.Enabled = true;
                                            checkBox1_CheckedChanged(sender, e);
                                        }

                                        else if (tbl.Rows[0][93].ToString() == "CUSTOM")
                                        {
                                            // DISTINCT disc_per lists the nonzero discount
                                            // percents on this bill's lines. With none, Rows[0]
                                            // below throws to the outer catch.
                                            SQLiteCommand command2 = new SQLiteCommand("select DISTINCT(disc_per) from billed_product where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "' and disc_per!='0'", con);
                                            command2.ExecuteNonQuery();
                                            SQLiteDataAdapter returns1 = new SQLiteDataAdapter(command2);
                                            DataTable tblrr1 = new DataTable();
                                            returns1.Fill(tblrr1);
                                            if (tbl.Rows[i][0].ToString() == "0")
                                            {
                                                price = 0;
                                            }
                                            else
                                            {
                                                // CUSTOM takes the percent stored on this billed
                                                // line (ordinal 81, disc_per) rather than the
                                                // product's current discount. The test on row i's
                                                // bill id matches a bill with id 0, as in CAT.
                                                price = Convert.ToDouble(tbl.Rows[i][81]);
                                            }
                                            Custom_disc.Checked = true;
                                            Custom_disc.Enabled = true;
                                            // When the bill has more than one distinct nonzero
                                            // disc_per, only the first one returned is shown.
                                            cust_combo.Text = tblrr1.Rows[0][0].ToString();
                                            // Custom_Grid_Discount, finalcalculation and the combo
                                            // handler run for each product row before that row is
                                            // added. On row i they see only rows 0 to i-1.
                                            Custom_Grid_Discount();
                                            finalcalculation();
                                            comboBox15_SelectedIndexChanged(sender, e);

                                        }
                                        else if (tbl.Rows[0][93].ToString() == "FLAT")
                                        {
                                            SQLiteCommand command2 = new SQLiteCommand("select DISTINCT(disc_per) from billed_product where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "' and disc_per!='0'", con);
                                            command2.ExecuteNonQuery();
                                            SQLiteDataAdapter returns1 = new SQLiteDataAdapter(command2);
                                            DataTable tblrr1 = new DataTable();
                                            returns1.Fill(tblrr1);
                                            // FLAT also uses this line's stored disc_per, but
                                            // without the bill-id test that CAT and CUSTOM apply.
                                            price = Convert.ToDouble(tbl.Rows[i][81]);
                                            Flat_disc.Checked = true;
                                            Flat_disc.Enabled = true;
                                            // flat_combo gets the first nonzero distinct percent
                                            // of the bill, while price above is this line's own
                                            // percent. For a bill with one flat rate the two
                                            // agree.
                                            flat_combo.Text = tblrr1.Rows[0][0].ToString();
                                            Flat_Grid_Discount();
                                            finalcalculation();
                                            comboBox14_SelectedIndexChanged(sender, e);
                                        }
                                        else
                                        {
                                            // Any other disc_type, including "0" or an empty
                                            // value, gives no discount: price and the pre-tax
                                            // amount are both reset here.
                                            price = 0;
                                            item_amt_bfrTax = 0;
                                        }
                                        // The tax percent is compared as text, so "0" means no
                                        // tax. A value such as "0.0" parses to 0 and gives the
                                        // same amounts.
                                        if (tblrr.Rows[0][2].ToString() == "0")
                                        {
                                            tax_rate = 0;
                                        }
                                        else
                                        {
                                            tax_rate = Convert.ToDouble(tblrr.Rows[0][2]);
                                        }
                                        // view_basic_price is the product's current basic_rate. It
                                        // drives the discount, the taxable amount and row_price,
                                        // while row_tax_amt below uses the billed basic_rate
                                        // instead.
                                        view_basic_price = Convert.ToDouble(tblrr.Rows[0][1]);

                                        // The tax rate is split evenly between SGST and CGST, so
                                        // 18 becomes 9 and 9. A rate of 0 leaves both halves at 0.
                                        view_tax = tax_rate / 2;

                                        each_cgst = tax_rate / 2;
                                        if (tblrr.Rows[0][2].ToString() == "0")
                                        {
                                            sgst_amt = 0;
                                            cgst_amt = 0;
                                        }
                                        else
                                        {
                                            // The per-unit halves are rounded to 3 places. For
                                            // example, basic 99.99 at 9 percent gives 8.9991,
                                            // which is kept as 8.999.
                                            cgst_amt = Math.Round((view_basic_price * each_cgst / 100), 3);
                                            sgst_amt = Math.Round((view_basic_price * view_tax / 100), 3);
                                        }
                                        // Worked example: basic 100, quantity 2, disc 10 gives a
                                        // discount of 20 and 180 before tax. At 18 percent, tax is
                                        // 32.4 (16.2 SGST, 16.2 CGST) and the total is 212.4.
                                        each_item_disc_amt = Math.Round(view_basic_price * Convert.ToDouble((tbl.Rows[i][79]))  * price / 100, 3);
                                        item_amt_bfrTax = Math.Round((view_basic_price * Convert.ToDouble(tbl.Rows[i][79]) - each_item_disc_amt), 3);
                                        // Tax is rounded to 2 places while the amounts around it
                                        // are rounded to 3. The total on the next line therefore
                                        // adds a 2-place tax to a 3-place base.
                                        tax_amt = Math.Round(item_amt_bfrTax * tax_rate / 100, 2);
                                        // The discounted amount is split into halves. For example,
                                        // basic 50, quantity 3 and no discount give 150; at a rate
                                        // of 5 percent, each half is 150 * 2.5 / 100 = 3.75.
                                        item_sgst_amt = Math.Round(item_amt_bfrTax * view_tax / 100, 3);
                                        item_cgst_amt = Math.Round(item_amt_bfrTax * each_cgst / 100, 3);

                                        // total_amt is the discounted line total including tax. It
                                        // fills a later grid column, separate from row_total_amt,
                                        // which ignores the discount.
                                        total_amt = Math.Round(item_amt_bfrTax + tax_amt, 3);
                                        // row_price ignores the discount: basic 100 by quantity 2
                                        // gives 200. The discounted figure is item_amt_bfrTax.
                                        row_price = Math.Round(view_basic_price * Convert.ToDouble(tbl.Rows[i][79]), 3);

                                         // The row tax uses the stored basic_rate and
                                         // tax_percentage from billed_product, not the current
                                         // product rate. For example, 100 by 2 by 18 / 100 gives
                                         // 36.
                                         row_tax_amt = Math.Round((Convert.ToDouble(tbl.Rows[i][71])) * (Convert.ToDouble(tbl.Rows[i][79])) * (Convert.ToDouble(tbl.Rows[i][72])) / 100, 2);

                                        // With no digits given, Math.Round rounds to a whole
                                        // number, using round-half-to-even by default. 236.5
                                        // becomes 236 and 237.5 becomes 238. The takeout path
                                        // instead rounds this value to 2 places.
                                        row_total_amt = Math.Round(row_price + row_tax_amt);
                                        // Twenty-seven values fill dataGridView1 by position, with
                                        // the image slot at index 11. Position 24 holds the billed
                                        // price (ordinal 80) and position 25 the product's
                                        // hsn_code. The takeout path places bill_pr_id at position
                                        // 24 and passes one value fewer.
                                        dataGridView1.Rows.Add
                                            (
                                            tbl.Rows[i][91].ToString(),
                                            tbl.Rows[i][68].ToString(),
                                            tbl.Rows[i][70].ToString(),
                                            tbl.Rows[i][71].ToString(),
                                            tbl.Rows[i][79].ToString(),
                                            row_price,
                                            tbl.Rows[i][72].ToString(),
                                            row_tax_amt, 
                                            tblrr.Rows[0][3].ToString(),
                                            row_total_amt,
                                            tblrr.Rows[0][4].ToString(),
                                            null,
                                            view_tax,
                                            each_cgst,
                                            sgst_amt,
                                            cgst_amt,
                                            each_item_disc_amt,
                                            item_amt_bfrTax,
                                            tax_amt,//view_tax_amt
                                            item_sgst_amt,
                                            item_cgst_amt,
                                            total_amt,
                                            tbl.Rows[i][67].ToString(),
                                            price,
                                            tbl.Rows[i][80].ToString(),
                                            tblrr.Rows[0][5].ToString(),
                                            tbl.Rows[i][95].ToString()
                                            );
                                        ((DataGridViewImageCell)dataGridView1.Rows[i].Cells[11]).Value = img;
                                        SQLiteCommand command12 = con.CreateCommand();
                                        command12.CommandType = CommandType.Text;
                                        command12.CommandText = "UPDATE  billed_product SET edit_status='1' where bill_id =@bill_id";
                                        command12.Parameters.AddWithValue("@bill_id", label78.Text);
                                        // The same update runs once per product row. Repeating it
                                        // changes nothing after the first run, but it needs
                                        // label78 to be set already.
                                        command12.ExecuteNonQuery();
                                    }
                                    // finalcalculation runs once more after the last row, so the
                                    // totals include every line. Total_taxAmt is then replaced
                                    // with the stored tax_aft_disc (ordinal 22).
                                    finalcalculation();
                                    Total_taxAmt.Text = Convert.ToDouble(tbl.Rows[0][22]).ToString();
                                    // textBox65 gets balance_amount and textBox4 gets total_amount
                                    // exactly as stored, not the recomputed totals.
                                    textBox65.Text = Convert.ToDouble(tbl.Rows[0][27]).ToString();
                                    textBox4.Text = tbl.Rows[0][25].ToString();
                                    // Advance starts at "0" for the new payment. What was paid
                                    // before is shown in lp_advance, textBox21 and the two advance
                                    // boxes set further down.
                                    Advance.Text = "0";
                                    SQLiteCommand command_2 = con.CreateCommand();
                                    command_2.CommandType = CommandType.Text;
                                    // Same largest-payment sum as the combination branch. It feeds
                                    // lp_advance and the mode-specific advance box below.
                                    command_2.CommandText = "select sum(multi_payment) from payments_details where bill_id=@bill_id AND paid_amount= (SELECT max(paid_amount) from payments_details where bill_id=@bill_id)";
                                    command_2.Parameters.AddWithValue("@bill_id", tbl.Rows[0][0]);
                                    DataTable tblom = new DataTable();
                                    SQLiteDataAdapter oda = new SQLiteDataAdapter(command_2);
                                    oda.Fill(tblom);
                                    foreach (RadioButton rdbtn in tableLayoutPanel1.Controls.OfType<RadioButton>())
                                    {
                                        if (rdbtn.Text == tbl.Rows[0][31].ToString())
                                        {
                                            // Here the tests form one if/else-if chain. A NEFT
                                            // bill therefore fills only lp_advance and textBox26,
                                            // and textBox21 keeps its earlier text.
                                            if (rdbtn.Text == "NEFT")
                                            {
                                                lp_advance.Text = tblom.Rows[0][0].ToString();
                                                textBox26.Text = tblom.Rows[0][0].ToString();
                                            }
                                            else if (rdbtn.Text == "MULTI")
                                            {
                                                SQLiteCommand command_3 = con.CreateCommand();
                                                command_3.CommandType = CommandType.Text;
                                                // This variant joins product_billdetail so that the
                                                // max subquery only counts bills whose final_mop is
                                                // MULTI. For any other final_mop the subquery yields
                                                // NULL and no rows come back, so the Class1 multi
                                                // values are left as they were.
                                                command_3.CommandText = "select payment_types, multi_payment, payment_id " +
                                                                        "from payments_details, product_billdetail " +
                                                                        "where payments_details.bill_id = @bill_id " +
                                                                        "AND payments_details.paid_amount = " +
                                                                        "(SELECT max(paid_amount) from payments_details " +
                                                                        "where payments_details.bill_id = @bill_id " +
                                                                        "and product_billdetail.final_mop = 'MULTI' " +
                                                                        "and product_billdetail.bill_id = payments_details.bill_id)";
                                                command_3.Parameters.AddWithValue("@bill_id", tbl.Rows[0][0]);
                                                DataTable tblsq = new DataTable();
                                                SQLiteDataAdapter odb = new SQLiteDataAdapter(command_3);
                                                odb.Fill(tblsq);
                                                // Each payment type overwrites its Class1 amount and
                                                // id. A type not present in the result keeps
                                                // whatever value Class1 held before.
                                                foreach (DataRow row1 in tblsq.Rows)
                                                {
                                                    if (row1[0].ToString() == "CARD")
                                                    {
                                                        Class1.multi_card_val = Convert.ToDouble(row1[1]);
                                                        Class1.multi_cardID = Convert.ToInt32(row1[2]);
                                                    }
                                                    if (row1[0].ToString() == "CASH")
                                                    {
                                                        Class1.multi_cash_val = Convert.ToDouble(row1[1]);
                                                        Class1.multi_cashID = Convert.ToInt32(row1[2]);

                                                    }
                                                    if (row1[0].ToString() == "PAYTM")
                                                    {
                                                        Class1.multi_paytm_val = Convert.ToDouble(row1[1]);
                                                        Class1.multi_paytmID = Convert.ToInt32(row1[2]);

                                                    }
                                                    if (row1[0].ToString() == "PHONEPE")
                                                    {
                                                        Class1.multi_phonepe_val = Convert.ToDouble(row1[1]);
                                                        Class1.multi_phonepeID = Convert.ToInt32(row1[2]);

                                                    }
                                                }
                                                // For MULTI, the summed last payment goes into both
                                                // lp_advance and textBox21, after the per-type
                                                // Class1 fields have been filled.
                                                lp_advance.Text = tblom.Rows[0][0].ToString();
                                                textBox21.Text = tblom.Rows[0][0].ToString();

                                            }
                                            else
                                            {
                                                lp_advance.Text = tblom.Rows[0][0].ToString();
                                                textBox21.Text = tblom.Rows[0][0].ToString();
                                            }

                                        }
                                    }
                                    // Both advance boxes on this tab get the stored
                                    // advance_amount, with trailing zeros dropped by the double
                                    // conversion.
                                    textBox76.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                    textBox77.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                    tabControl1.SelectTab("tabPage1");
                                    tabPage1.Focus();
                                    Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                                    // Ordinal 58 is status. Any status except exactly "HOLD" shows
                                    // and enables button29. For a held bill the button keeps
                                    // whatever state it already had.
                                    if (tbl.Rows[0][58].ToString() != "HOLD")
                                    {
                                        button29.Visible = true;
                                        button29.Enabled = true;


                                    }
                                }
                                else
                                {
                                    // The refusal comes after editflag was raised and the advance
                                    // label and box were shown, and none of those are reset here.
                                    MessageBox.Show("COULD NOT PROCESS THE ORDER...");
                                }
                            }
                            else
                            {
                                try
                                {
                                    string date = DateTime.Now.ToString("yyyy-MM-dd");
                                    // cr_editflag is set before the query and again after a
                                    // successful load, so a refused or failed load still leaves it
                                    // at 1.
                                    Class1.cr_editflag = 1;
                                    SQLiteCommand command = con.CreateCommand();
                                    command.CommandType = CommandType.Text;
                                    // Same column layout as the other edit queries. The credit
                                    // grid and discount setup below read ordinals 66 to 95 from
                                    // each product row and header ordinals from row 0.
                                    command.CommandText = "SELECT pb.bill_id,pb.bno,pb.bill_no,pb.bill_date,pb.bill_time,pb.in_no,pb.invoice_no,pb.invoice_date,pb.invoice_time,pb.edit_date,pb.edit_time,pb.cust_name,pb.cust_phone,pb.cust_gst,pb.album_no,pb.shape,pb.remarks,pb.ord_taken_by,pb.ord_edited_by,pb.total_basic_price,pb.disc_total_amt,pb.basic_aft_disc,pb.tax_aft_disc,pb.disc_given_by,pb.disc_given_to,pb.total_amount,pb.advance_amount,pb.balance_amount,pb.paid_amt,pb.total_paid_amount,pb.refunded_amt,pb.mop,pb.final_mop,pb.multi_paytm,pb.multi_card,pb.multi_cash,pb.multi_phonepay,pb.nc_cust_name,pb.nc_cust_phone,pb.nc_approved_by,pb.cheque_no,pb.cheque_date,pb.cheque_bank,pb.neft_trans_no,pb.neft_date,pb.neft_amount,pb.credit_cust_name,pb.credit_cust_phone,pb.delivery_date,pb.delivery_time,pb.delivery_day,pb.delivery_mode,pb.picked_up_name,pb.picked_up_id,pb.msg,pb.ord_remarks,pb.cancelled_date,pb.refunded_date,pb.status,pb.stlmnt_status,pb.stlmnt_date,pb.branch,pb.re_print,pb.sync_status,pb.user_id,pb.order_type,bp.bill_pr_id,bp.cat_name,bp.product_name,bp.hsn_code,bp.uom,bp.basic_rate,bp.tax_percentage,bp.sgst_tax,bp.sgst_base_tax_amt,bp.cgst_tax,bp.cgst_base_tax_amt,bp.basic_price,bp.pc_qty,bp.quantity,bp.price,bp.disc_per,bp.disc_amount,bp.item_taxable_amt,bp.sgst_tax_amount,bp.cgst_tax_amount,bp.item_tax_amt,bp.total_price,bp.bill_status,bp.sd_status,bp.bill_id,bp.pr_id,bp.edit_status,bp.disc_type,bp.sales_type,bp.product_no,pb.cust_address FROM product_billdetail pb,billed_product bp where pb.bill_id=@bill_id and pb.bill_id=bp.bill_id and bp.cat_name!='0'";
                                    command.Parameters.AddWithValue("@bill_id", row.Cells[7].Value.ToString());
                                    command.ExecuteNonQuery();
                                    DataTable tbl = new DataTable();
                                    SQLiteDataAdapter ord = new SQLiteDataAdapter(command);
                                    ord.Fill(tbl);
                                    // Same rule as the advance edit: a credit order whose delivery
                                    // date is already past is not reopened.
                                    if (Convert.ToDateTime(tbl.Rows[0][48]) >= Convert.ToDateTime(date))
                                    {
                                        // label77 holds the bill id and is the key for the
                                        // edit_status update further down, so it is filled before
                                        // that update runs.
                                        label77.Text = tbl.Rows[0][0].ToString();
                                        label69.Text = tbl.Rows[0][1].ToString();
                                        dateTimePicker10.Value = Convert.ToDateTime(tbl.Rows[0][3]);
                                        textBox3.Text = tbl.Rows[0][2].ToString();
                                        cr_album.Text = tbl.Rows[0][14].ToString();
                                        cr_shape.Text = tbl.Rows[0][15].ToString();
                                        cr_remarks.Text = tbl.Rows[0][16].ToString();
                                        cr_custName.Text = tbl.Rows[0][11].ToString();
                                        cr_custMbl.Text = tbl.Rows[0][12].ToString();
                                        textBox10.Text = tbl.Rows[0][96].ToString();
                                        if (tbl.Rows[0][13].ToString() != "0")
                                        {
                                            cr_custGST.Text = tbl.Rows[0][13].ToString();
                                        }
                                        else
                                        {
                                            cr_custGST.Text = "0";
                                        }

                                        //delivery
                                        if (cr_deliveryDate.Value == DateTime.Today)
                                        {
                                            // This is the same picker check as in the combination
                                            // tab, applied to cr_deliveryDate. It compares the
                                            // picker's current value, not the stored date.
                                            cr_deliveryDate.Value = DateTime.Now;
                                            cr_deliveryTime.Text = tbl.Rows[0][49].ToString();
                                        }
                                        else //postdated
                                        {
                                            try
                                            {
                                                cr_deliveryDate.Text = tbl.Rows[0][48].ToString();
                                            }
                                            catch { }
                                        }
                                        cr_deliveryTime.Text = tbl.Rows[0][49].ToString();
                                        cr_message.Text = tbl.Rows[0][54].ToString();

                                        Bitmap img = new Bitmap(Application.StartupPath + "/remove.png");
                                        // dataGridView2 is not emptied before the rows are added.
                                        // The image cell written at index i belongs to the new row
                                        // only when the grid starts with no rows.
                                        for (int i = 0; i <= tbl.Rows.Count - 1; i++)
                                        {
                                            // The credit grid takes 15 values by position: pr_id,
                                            // product_name, uom, basic_rate, quantity, price,
                                            // tax_percentage, item_tax_amt, basic_price,
                                            // total_price, bill_pr_id, the image slot at index 11,
                                            // cat_name, hsn_code and product_no. All are billed
                                            // figures; nothing is recomputed from the product
                                            // table.
                                            dataGridView2.Rows.Add
                                                (
                                                 tbl.Rows[i][91].ToString(),
                                                 tbl.Rows[i][68].ToString(),
                                                 tbl.Rows[i][70].ToString(),
                                                 tbl.Rows[i][71].ToString(),
                                                 tbl.Rows[i][79].ToString(),
                                                 tbl.Rows[i][80].ToString(),
                                                 tbl.Rows[i][72].ToString(),
                                                 tbl.Rows[i][86].ToString(),
                                                 tbl.Rows[i][77].ToString(),
                                                 tbl.Rows[i][87].ToString(),
                                                 tbl.Rows[i][66].ToString(), null, tbl.Rows[i][67].ToString(), tbl.Rows[i][69].ToString(), tbl.Rows[i][95].ToString()
                                                );
                                            ((DataGridViewImageCell)dataGridView2.Rows[i].Cells[11]).Value = img;
                                        }
                                        // The totals are computed after all credit rows are in and
                                        // before the discount handlers run.
                                        CRfinalcalculation();
                                        //discount
                                        if (tbl.Rows[0][93].ToString() == "CAT")
                                        {
                                            cr_cat.Enabled = true;
                                            // For CAT only the checkbox state and the
                                            // discount-given-by text are set. The percent itself
                                            // comes from whatever checkBox5_CheckedChanged does.
                                            cr_cat.Checked = true;
                                            // The discount-given-by value is shown for each
                                            // discount type.
                                            textBox2.Text = tbl.Rows[0][23].ToString();
                                            checkBox5_CheckedChanged(sender, e);
                                        }

                                        else if (tbl.Rows[0][93].ToString() == "CUSTOM")
                                        {
                                            // CUSTOM shows the first nonzero distinct percent on
                                            // the bill. A CUSTOM bill with no nonzero disc_per
                                            // makes Rows[0] throw to this branch's catch.
                                            SQLiteCommand command2 = new SQLiteCommand("select DISTINCT(disc_per) from billed_product where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "' and disc_per!='0'", con);
                                            command2.ExecuteNonQuery();
                                            SQLiteDataAdapter returns1 = new SQLiteDataAdapter(command2);
                                            DataTable tblrr1 = new DataTable();
                                            returns1.Fill(tblrr1);
                                            cr_custom.Enabled = true;
                                            cr_custom.Checked = true;
                                            cr_ComboCustom.Text = tblrr1.Rows[0][0].ToString();
                                            textBox2.Text = tbl.Rows[0][23].ToString();
                                            comboBox13_SelectedIndexChanged(sender, e);

                                        }
                                        else if (tbl.Rows[0][93].ToString() == "FLAT")
                                        {
                                            cr_flat.Enabled = true;
                                            cr_flat.Checked = true;
                                            // FLAT reads the percent from row 0's disc_per, rather
                                            // than using the distinct query that CUSTOM uses.
                                            cr_comboFlat.Text = tbl.Rows[0][81].ToString();
                                            textBox2.Text = tbl.Rows[0][23].ToString();
                                            comboBox16_SelectedIndexChanged(sender, e);
                                        }
                                        SQLiteCommand command12 = con.CreateCommand();
                                        command12.CommandType = CommandType.Text;
                                        // All lines of the credit bill are flagged as being
                                        // edited, using the id placed in label77 above.
                                        command12.CommandText = "UPDATE  billed_product SET edit_status='1' where bill_id =@bill_id";
                                        command12.Parameters.AddWithValue("@bill_id", label77.Text);
                                        command12.ExecuteNonQuery();
                                        // The credit tab is selected only after the grid, totals,
                                        // discount and edit flags are all in place.
                                        tabControl1.SelectTab("tabPage2");
                                        tabPage2.Focus();
                                        Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                                        Class1.cr_editflag = 1;
                                        // The panel is locked while a credit bill is being edited.
                                        panel7.Enabled = false;
                                    }
                                    else
                                    {
                                        MessageBox.Show("COULD NOT PROCESS THE ORDER..");
                                    }
                                }
                                catch (Exception ex)
                                { MessageBox.Show(ex.ToString()); }
                            }
                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.ToString()); }
                }//data edit


                // Takeout path. Only bills whose stored delivery_date text equals today are handed
                // over. Combination bills open tabPage15 with items locked. Credit bills are
                // closed, invoiced, logged as a pending credit payment, messaged and printed on
                // the spot. Other plain bills open tabPage1 with only payment open.
                if (e.ColumnIndex == 11)//order takeout
                {
                    try
                    {
                        int rowindex = e.RowIndex;
                        DataGridViewRow row = dataGridView3.Rows[rowindex];
                        // Class1.bill_id is set straight away for every takeout path, before the
                        // bill type or the delivery date is checked.
                        Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                        // Unlike the edit path, date stays as yyyy-MM-dd text and is compared as
                        // text against the stored delivery_date.
                        string date = DateTime.Now.ToString("yyyy-MM-dd");

                        SQLiteCommand command1 = con.CreateCommand();
                        command1.CommandType = CommandType.Text;
                        command1.CommandText = "SELECT order_type FROM product_billdetail where bill_id=@bill_id";
                        command1.Parameters.AddWithValue("@bill_id", row.Cells[7].Value.ToString());
                        command1.ExecuteNonQuery();
                        DataTable newdata = new DataTable();
                        SQLiteDataAdapter ocdb = new SQLiteDataAdapter(command1);
                        ocdb.Fill(newdata);
                        int type = 0;
                        for (int i = 0; i < newdata.Rows.Count; i++)
                        {
                            if (newdata.Rows[i][0].ToString() != "0")
                            {
                                type = 1;
                                // As in edit, row 0's order_type is the combination id. The
                                // combination must be loaded before the combination tab is filled.
                                Class1.combination_id = Convert.ToInt32(newdata.Rows[0][0]);
                                SQLiteCommand command2 = con.CreateCommand();
                                command2.CommandType = CommandType.Text;
                                command2.CommandText = "SELECT * FROM combination where comb_id='" + Class1.combination_id + "'";
                                command2.ExecuteNonQuery();
                                DataTable comb = new DataTable();
                                SQLiteDataAdapter or = new SQLiteDataAdapter(command2);
                                or.Fill(comb);
                                Combo.Text = comb.Rows[0][1].ToString();
                                Combo_SelectedIndexChanged(sender, e);

                            }
                        }
                        if (type == 1)
                        {
                            try
                            {
                                // combo_bill is raised for takeout, where the edit path raises
                                // combo_edit. It is set before the date check, so a post-dated
                                // refusal leaves it at 1.
                                Class1.combo_bill = 1;
                                Class1.combo_bill_id = Convert.ToInt32(row.Cells[7].Value);
                                SQLiteCommand command = con.CreateCommand();
                                command.CommandType = CommandType.Text;
                                // Unlike the edit queries, this list ends at product_no, so
                                // ordinal 96 (cust_address) does not exist here. Every index used
                                // in this branch is 95 or lower.
                                command.CommandText = "SELECT pb.bill_id,pb.bno,pb.bill_no,pb.bill_date,pb.bill_time,pb.in_no,pb.invoice_no,pb.invoice_date,pb.invoice_time,pb.edit_date,pb.edit_time,pb.cust_name,pb.cust_phone,pb.cust_gst,pb.album_no,pb.shape,pb.remarks,pb.ord_taken_by,pb.ord_edited_by,pb.total_basic_price,pb.disc_total_amt,pb.basic_aft_disc,pb.tax_aft_disc,pb.disc_given_by,pb.disc_given_to,pb.total_amount,pb.advance_amount,pb.balance_amount,pb.paid_amt,pb.total_paid_amount,pb.refunded_amt,pb.mop,pb.final_mop,pb.multi_paytm,pb.multi_card,pb.multi_cash,pb.multi_phonepay,pb.nc_cust_name,pb.nc_cust_phone,pb.nc_approved_by,pb.cheque_no,pb.cheque_date,pb.cheque_bank,pb.neft_trans_no,pb.neft_date,pb.neft_amount,pb.credit_cust_name,pb.credit_cust_phone,pb.delivery_date,pb.delivery_time,pb.delivery_day,pb.delivery_mode,pb.picked_up_name,pb.picked_up_id,pb.msg,pb.ord_remarks,pb.cancelled_date,pb.refunded_date,pb.status,pb.stlmnt_status,pb.stlmnt_date,pb.branch,pb.re_print,pb.sync_status,pb.user_id,pb.order_type,bp.bill_pr_id,bp.cat_name,bp.product_name,bp.hsn_code,bp.uom,bp.basic_rate,bp.tax_percentage,bp.sgst_tax,bp.sgst_base_tax_amt,bp.cgst_tax,bp.cgst_base_tax_amt,bp.basic_price,bp.pc_qty,bp.quantity,bp.price,bp.disc_per,bp.disc_amount,bp.item_taxable_amt,bp.sgst_tax_amount,bp.cgst_tax_amount,bp.item_tax_amt,bp.total_price,bp.bill_status,bp.sd_status,bp.bill_id,bp.pr_id,bp.edit_status,bp.disc_type,bp.sales_type,bp.product_no FROM product_billdetail pb,billed_product bp where pb.bill_id=" + Convert.ToInt32(row.Cells[7].Value).ToString() + " and pb.bill_id=bp.bill_id and bp.cat_name!='0'";
                                // The bill id is converted to an int and written directly into the
                                // query text here, instead of being bound as a parameter as in the
                                // edit queries.
                                command.ExecuteNonQuery();
                                DataTable tbl = new DataTable();
                                SQLiteDataAdapter ord = new SQLiteDataAdapter(command);
                                ord.Fill(tbl);
                                // Handover needs an exact text match between the stored
                                // delivery_date and today in yyyy-MM-dd form. The edit path uses a
                                // date comparison instead, so a stored value carrying a time part
                                // or another format is accepted for edit but refused here.
                                if (tbl.Rows[0][48].ToString() == date)
                                {
                                    // The same header fields as the combination edit are filled,
                                    // except cust_address, which this query lacks.
                                    bill_id.Text = tbl.Rows[0][0].ToString();
                                    bno.Text = tbl.Rows[0][1].ToString();
                                    dateTimePicker14.Value = Convert.ToDateTime(tbl.Rows[0][3]);
                                    textBox91.Text = tbl.Rows[0][2].ToString();
                                    c_album_no.Text = tbl.Rows[0][14].ToString();
                                    c_shape.Text = tbl.Rows[0][15].ToString();
                                    c_remark.Text = tbl.Rows[0][16].ToString();
                                    c_cust_name.Text = tbl.Rows[0][11].ToString();
                                    c_cust_mbl.Text = tbl.Rows[0][12].ToString();
                                    if (tbl.Rows[0][13].ToString() != "0")
                                    {
                                        c_cust_gst.Text = tbl.Rows[0][13].ToString();
                                    }
                                    else
                                    {
                                        c_cust_gst.Text = "0";
                                    }
                                    // textBox60 receives total_amount (ordinal 25), which the
                                    // combination edit does not set.
                                    textBox60.Text = tbl.Rows[0][25].ToString();

                                    //delivery
                                    if (c_delivery_dt.Value == DateTime.Today)
                                    {
                                        c_delivery_dt.Value = DateTime.Now;
                                        c_delivery_time.Text = tbl.Rows[0][49].ToString();
                                    }
                                    else //postdated
                                    {
                                        try
                                        {
                                            c_delivery_dt.Text = tbl.Rows[0][48].ToString();

                                        }
                                        catch { }
                                    }
                                    c_delivery_time.Text = tbl.Rows[0][49].ToString();
                                    c_message.Text = tbl.Rows[0][54].ToString();
                                    //data grid view
                                    Bitmap img = new Bitmap(Application.StartupPath + "/remove.png");
                                    for (int i = 0; i <= tbl.Rows.Count - 1; i++)
                                    {
                                        // This uses the same 20-value layout as the combination
                                        // edit, so dataGridView4 gets the stored billed figures in
                                        // the same column order.
                                        dataGridView4.Rows.Add(tbl.Rows[i][91].ToString(), tbl.Rows[i][68].ToString(), tbl.Rows[i][70].ToString(), tbl.Rows[i][79].ToString(), null, tbl.Rows[i][67].ToString(), tbl.Rows[i][71].ToString(), tbl.Rows[i][83].ToString(), tbl.Rows[i][72].ToString(), tbl.Rows[i][86].ToString(), tbl.Rows[i][73].ToString(), tbl.Rows[i][75].ToString(), tbl.Rows[i][74].ToString(), tbl.Rows[i][76].ToString(), tbl.Rows[i][84].ToString(), tbl.Rows[i][85].ToString(), tbl.Rows[i][77].ToString(), tbl.Rows[i][87].ToString(), tbl.Rows[i][69].ToString(), tbl.Rows[i][95].ToString());
                                        ((DataGridViewImageCell)dataGridView4.Rows[i].Cells[4]).Value = img;
                                    }
                                    // combo_calculation runs after every row is in, and before the
                                    // advance and balance boxes are filled.
                                    combo_calculation();
                                    SQLiteCommand command_1 = con.CreateCommand();
                                    command_1.CommandType = CommandType.Text;
                                    command_1.CommandText = "UPDATE  billed_product SET edit_status='1' where bill_id =@bill_id";
                                    command_1.Parameters.AddWithValue("@bill_id", bill_id.Text);
                                    // Product lines are flagged edit_status '1' on handover as
                                    // well as on edit, using the id in bill_id.Text.
                                    command_1.ExecuteNonQuery();
                                    // textBox80 receives advance_amount here. The NC test below
                                    // reads this box back rather than the stored column.
                                    textBox80.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                    textBox84.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                    textBox25.Text = Convert.ToDouble(tbl.Rows[0][27]).ToString();
                                    // For handover, the combination items, totals and delivery
                                    // panels are locked, so only the payment part stays editable.
                                    Combo.Enabled = false;
                                    panel13.Enabled = false;
                                    dataGridView4.Enabled = false;
                                    tableLayoutPanel11.Enabled = false;
                                    tableLayoutPanel12.Enabled = false;
                                    // A positive balance reopens the payment modes. NC is allowed
                                    // only when no advance was paid. Convert.ToInt32 rounds a
                                    // fractional balance, so 0.4 counts as 0 and the modes stay
                                    // locked.
                                    if (Convert.ToInt32(tbl.Rows[0][27]) > 0)
                                    {
                                        tableLayoutPanel14.Enabled = true;

                                        // textBox80 was just filled from advance_amount, so this
                                        // compares the stored advance with 0. For example, an
                                        // advance of 200 disables NC, and an advance of 0 enables
                                        // it.
                                        if (Convert.ToDouble(textBox80.Text) > 0)
                                        {
                                            foreach (RadioButton rb in tableLayoutPanel14.Controls.OfType<RadioButton>())
                                            {
                                                if (rb.Text == "NC")
                                                {
                                                    rb.Enabled = false;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            foreach (RadioButton rb in tableLayoutPanel14.Controls.OfType<RadioButton>())
                                            {
                                                if (rb.Text == "NC")
                                                {
                                                    rb.Enabled = true;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        tableLayoutPanel14.Enabled = false;
                                    }
                                    // tableLayoutPanel15 is locked whatever the balance turns out
                                    // to be.
                                    tableLayoutPanel15.Enabled = false;


                                    tabControl1.SelectTab("tabPage15");
                                    tabPage15.Focus();
                                }
                                else
                                {
                                    // No fields are reset on refusal. combo_bill, combo_bill_id
                                    // and the Combo selection made above all stay as they were
                                    // set.
                                    MessageBox.Show("POST DATAED ORDER!!");
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                        }
                        else if (type == 0)
                        {
                            // Only credit orders are closed and invoiced directly on handover.
                            // Other plain orders open the advance tab so the balance can be
                            // collected.
                            if (row.Cells[8].Value.ToString() == "CREDIT")
                            {
                                try
                                {
                                    // DISTINCT over disc_type and delivery_date returns one row
                                    // for each distinct pair among the bill's lines. Only row 0 is
                                    // read. A bill whose only lines have cat_name '0' returns no
                                    // rows, so Rows[0] throws to the catch.
                                    SQLiteCommand command3 = con.CreateCommand();
                                    command3.CommandType = CommandType.Text;
                                    command3.CommandText = "SELECT DISTINCT(disc_type),delivery_date FROM product_billdetail,billed_product where product_billdetail.bill_id=" + Convert.ToInt32(row.Cells[7].Value).ToString() + " and product_billdetail.bill_id=billed_product.bill_id and billed_product.cat_name!='0'";
                                    command3.ExecuteNonQuery();
                                    DataTable tbl1 = new DataTable();
                                    SQLiteDataAdapter ord1 = new SQLiteDataAdapter(command3);
                                    ord1.Fill(tbl1);
                                    // A disc_type that is neither "0" nor empty marks the bill as
                                    // discounted for printing.
                                    if (tbl1.Rows[0][0].ToString() != "0" && tbl1.Rows[0][0].ToString() != "")
                                    {
                                        // flagdiscount is raised before the date test. The
                                        // post-dated branch does not reset it; only the successful
                                        // path clears it after printing.
                                        Class1.flagdiscount = 1;
                                    }
                                    // The credit handover uses the same exact text match of
                                    // delivery_date against today's yyyy-MM-dd. Column 1 of this
                                    // DISTINCT query is delivery_date.
                                    if (tbl1.Rows[0][1].ToString() == date)
                                    {
                                        // "hh:mm tt" gives 12-hour time with an AM/PM designator,
                                        // for example 02:05 PM. The designator text follows the
                                        // current culture.
                                        string time = DateTime.Now.ToString("hh:mm tt");
                                        string sqldate = DateTime.Now.ToString("yyyy-MM-dd");
                                        // cr_invoice runs before in_no and invoice_no are read
                                        // into the update below.
                                        cr_invoice();
                                        SQLiteCommand command2 = con.CreateCommand();
                                        command2.CommandType = CommandType.Text;
                                        // Closing the bill header and stamping the invoice number,
                                        // date and time happen before the payment row is added. An
                                        // exception after this point leaves the bill closed
                                        // without a payment row.
                                        command2.CommandText = "UPDATE product_billdetail SET in_no=@in_no,invoice_no=@invoice_no,invoice_date=@invoice_date,invoice_time=@invoice_time,status='closed' where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "'";
                                        command2.Parameters.AddWithValue("@in_no", in_no.ToString());
                                        command2.Parameters.AddWithValue("@invoice_no", invoice_no.ToString());
                                        // Both the invoice date and time come from DateTime.Now
                                        // when this branch runs, formatted separately as
                                        // yyyy-MM-dd and 12-hour text.
                                        command2.Parameters.AddWithValue("@invoice_date", sqldate);
                                        command2.Parameters.AddWithValue("@invoice_time", time);
                                        command2.ExecuteNonQuery();
                                        SQLiteCommand close_command = con.CreateCommand();
                                        close_command.CommandType = CommandType.Text;
                                        // All product lines of the bill are closed together.
                                        // sd_status 'running' is set at the same moment.
                                        close_command.CommandText = "UPDATE billed_product SET bill_status='closed',sd_status='running' where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "'";
                                        close_command.ExecuteNonQuery();
                                        //credit done
                                        string getpm = "select total_amount,branch,user_id  from product_billdetail where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "'";
                                        using (SQLiteCommand pay = new SQLiteCommand(getpm, con))
                                        {
                                            pay.ExecuteNonQuery();
                                            DataTable tbl = new DataTable();
                                            SQLiteDataAdapter ord = new SQLiteDataAdapter(pay);
                                            ord.Fill(tbl);
                                            // The credit amount is recorded as a pending CREDIT
                                            // payment: multi_payment holds the bill total and
                                            // paid_amount stays 0 until it is settled.
                                            string query = "insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)" +
                                                                 "values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,@payment_status,@paid_amount)";
                                            using (SQLiteCommand insert = new SQLiteCommand(query, con))
                                            {
                                                // payment_date uses DateTime.Today, while
                                                // invoice_date above used DateTime.Now. Both are
                                                // formatted as yyyy-MM-dd, and they agree unless the
                                                // click straddles midnight.
                                                insert.Parameters.Add(new SQLiteParameter("@payment_date", DateTime.Today.ToString("yyyy-MM-dd")));
                                                insert.Parameters.Add(new SQLiteParameter("@payment_types", "CREDIT"));
                                                // For example, a bill total of 1250 adds a CREDIT
                                                // row with multi_payment 1250, paid_amount 0 and
                                                // status pending.
                                                insert.Parameters.Add(new SQLiteParameter("@multi_payment", tbl.Rows[0][0].ToString()));
                                                insert.Parameters.Add(new SQLiteParameter("@branch", tbl.Rows[0][1].ToString()));
                                                insert.Parameters.Add(new SQLiteParameter("@bill_id", Convert.ToInt32(row.Cells[7].Value)));
                                                insert.Parameters.Add(new SQLiteParameter("@user_name", tbl.Rows[0][2].ToString()));
                                                insert.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                                insert.Parameters.Add(new SQLiteParameter("@paid_amount", "0"));
                                                insert.ExecuteNonQuery();
                                            }
                                        }

                                        Class1.bill_id = Convert.ToInt32(row.Cells[7].Value);
                                        // billflag and bill_id are set before the preview opens,
                                        // so they are already in place while printDocument1 draws
                                        // this credit bill.
                                        Class1.billflag = 1;
                                        //sms_api
                                        try
                                        {
                                            // The SMS request sits inside an empty catch. A
                                            // network error or a bad link does not stop the print
                                            // that follows, and the user is not told that sending
                                            // failed.
                                            using (WebClient client = new WebClient())
                                            {
                                                string todaydate = DateTime.Today.ToString("dd-MM-yyyy");
                                                // The list cells used are: 2 for customer name, 0
                                                // for order number and 3 for phone.
                                                string msg = "Dear " + row.Cells[2].Value.ToString() + ", your order no " + row.Cells[0].Value.ToString() + ", has been delivered. We thank you for your order. Hope to see you soon. Regards, Team " + Class1.branch_title;
                                                // The configured link must already hold a query
                                                // string, because only "&to=" and "&message=" are
                                                // appended. The message is URL-encoded as
                                                // ISO-8859-1, so characters outside that set are
                                                // lost.
                                                string sendsms = (Class1.advanceOrder_invoice_msg_link + "&to=" + row.Cells[3].Value.ToString() + "&message=" + HttpUtility.UrlEncode(msg, System.Text.Encoding.GetEncoding("ISO-8859-1")));
                                                // DownloadString sends a GET request to the built
                                                // link. The response text is not used.
                                                client.DownloadString(sendsms);
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        // The invoice is printed after the bill has already been
                                        // closed and the payment row added, so cancelling the
                                        // print dialog leaves the bill closed with nothing
                                        // printed.
                                        PrintDialog printDialog1 = new PrintDialog();
                                        PrintPreviewDialog previewDialog = new PrintPreviewDialog();
                                        this.printDocument1.DefaultPageSettings.PaperSize = new PaperSize("MyPaper", 840, 1240);
                                        previewDialog.WindowState = FormWindowState.Maximized;
                                        previewDialog.ClientSize = this.Size;
                                        no_print_button(previewDialog);
                                        previewDialog.Document = printDocument1;
                                        previewDialog.ShowDialog();
                                        printDialog1.Document = printDocument1;
                                        if (printDialog1.ShowDialog() == DialogResult.OK)
                                        {
                                            printDocument1.Print();
                                        }
                                        // The tab is cleared and the list refreshed only after the
                                        // print dialog closes, whether or not anything was
                                        // printed.
                                        clearTab1();
                                        // flagdiscount is reset here because it was set only for
                                        // this handover's print.
                                        Class1.flagdiscount = 0;
                                        // order_list_refresh runs last, after the tab has been
                                        // cleared and flagdiscount reset.
                                        order_list_refresh();
                                    }
                                    else
                                    {
                                        // The refusal comes after flagdiscount may have been
                                        // raised. That flag stays at 1 here.
                                        MessageBox.Show("POST DATED ORDER");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.ToString());
                                }
                            }
                            else
                            {
                                //for getting discount type
                                Custom_disc.Visible = false;
                                // The discount controls are hidden for handover. The disc_type
                                // branches below still tick them and call their handlers, but they
                                // stay out of view.
                                cust_combo.Visible = false;
                                cat_disc.Visible = false;
                                Flat_disc.Visible = false;
                                flat_combo.Visible = false;
                                //End
                                try
                                {
                                    SQLiteCommand command = con.CreateCommand();
                                    command.CommandType = CommandType.Text;
                                    // This list also ends at product_no, with no cust_address. The
                                    // advance tab fields below use ordinals up to 95 only.
                                    command.CommandText = "SELECT pb.bill_id,pb.bno,pb.bill_no,pb.bill_date,pb.bill_time,pb.in_no,pb.invoice_no,pb.invoice_date,pb.invoice_time,pb.edit_date,pb.edit_time,pb.cust_name,pb.cust_phone,pb.cust_gst,pb.album_no,pb.shape,pb.remarks,pb.ord_taken_by,pb.ord_edited_by,pb.total_basic_price,pb.disc_total_amt,pb.basic_aft_disc,pb.tax_aft_disc,pb.disc_given_by,pb.disc_given_to,pb.total_amount,pb.advance_amount,pb.balance_amount,pb.paid_amt,pb.total_paid_amount,pb.refunded_amt,pb.mop,pb.final_mop,pb.multi_paytm,pb.multi_card,pb.multi_cash,pb.multi_phonepay,pb.nc_cust_name,pb.nc_cust_phone,pb.nc_approved_by,pb.cheque_no,pb.cheque_date,pb.cheque_bank,pb.neft_trans_no,pb.neft_date,pb.neft_amount,pb.credit_cust_name,pb.credit_cust_phone,pb.delivery_date,pb.delivery_time,pb.delivery_day,pb.delivery_mode,pb.picked_up_name,pb.picked_up_id,pb.msg,pb.ord_remarks,pb.cancelled_date,pb.refunded_date,pb.status,pb.stlmnt_status,pb.stlmnt_date,pb.branch,pb.re_print,pb.sync_status,pb.user_id,pb.order_type,bp.bill_pr_id,bp.cat_name,bp.product_name,bp.hsn_code,bp.uom,bp.basic_rate,bp.tax_percentage,bp.sgst_tax,bp.sgst_base_tax_amt,bp.cgst_tax,bp.cgst_base_tax_amt,bp.basic_price,bp.pc_qty,bp.quantity,bp.price,bp.disc_per,bp.disc_amount,bp.item_taxable_amt,bp.sgst_tax_amount,bp.cgst_tax_amount,bp.item_tax_amt,bp.total_price,bp.bill_status,bp.sd_status,bp.bill_id,bp.pr_id,bp.edit_status,bp.disc_type,bp.sales_type,bp.product_no FROM product_billdetail pb,billed_product bp where pb.bill_id=" + Convert.ToInt32(row.Cells[7].Value).ToString() + " and pb.bill_id=bp.bill_id and bp.cat_name!='0'";
                                    command.ExecuteNonQuery();
                                    DataTable tbl = new DataTable();
                                    SQLiteDataAdapter ord = new SQLiteDataAdapter(command);
                                    ord.Fill(tbl);
                                    // Exact text match against today's yyyy-MM-dd, as in the
                                    // combination handover. Any other date goes to the post-dated
                                    // message.
                                    if (tbl.Rows[0][48].ToString() == date)
                                    {
                                        // billflag marks the advance tab as being in handover
                                        // mode. It is reset to 0 on the post-dated branch so that
                                        // mode is not left on.
                                        Class1.billflag = 1;
                                        // bill_id here comes from the query row, which is the same
                                        // bill as cell 7 because the query filtered on that id.
                                        Class1.bill_id = Convert.ToInt32(tbl.Rows[0][0]);
                                        label78.Text = tbl.Rows[0][0].ToString();
                                        dateTimePicker9.Value = Convert.ToDateTime(tbl.Rows[0][3]);
                                        textBox46.Text = tbl.Rows[0][2].ToString();
                                        Album_no.Text = tbl.Rows[0][14].ToString();
                                        Shape.Text = tbl.Rows[0][15].ToString();
                                        Remarks.Text = tbl.Rows[0][16].ToString();
                                        // Ord_takenby is filled only on takeout, from ordinal 17,
                                        // ord_taken_by.
                                        Ord_takenby.Text = tbl.Rows[0][17].ToString();
                                        cust_name.Text = tbl.Rows[0][11].ToString();
                                        cust_phone.Text = tbl.Rows[0][12].ToString();
                                        cust_GST.Text = tbl.Rows[0][13].ToString();
                                        textBox1.Text = tbl.Rows[0][23].ToString();
                                        // Delivery_date is set through Text, which parses the
                                        // stored yyyy-MM-dd string. That string has already
                                        // matched today's date.
                                        Delivery_date.Text = tbl.Rows[0][48].ToString();
                                        Delivery_time.Text = tbl.Rows[0][49].ToString();
                                        Message.Text = tbl.Rows[0][54].ToString();
                                        textBox4.Text = tbl.Rows[0][25].ToString();
                                        Total_basic.Text = "0";
                                        Total_disc.Text = "0";
                                        Total_taxableAmt.Text = "0";
                                        Total_taxAmt.Text = "0";
                                        textBox65.Text = Balance.Text = Convert.ToDouble(tbl.Rows[0][27]).ToString();
                                        // For NC, ordinals 37 and 38 fill the customer name and
                                        // phone. An approver of exactly "CEO" checks
                                        // radioButton15; any other approver checks radioButton16.
                                        if (tbl.Rows[0][31].ToString() == "NC")
                                        {
                                            textBox12.Text = tbl.Rows[0][37].ToString();
                                            textBox14.Text = tbl.Rows[0][38].ToString();
                                            if (tbl.Rows[0][39].ToString() == "CEO")
                                            {
                                                radioButton15.Checked = true;
                                            }
                                            else
                                            {
                                                radioButton16.Checked = true;
                                            }
                                        }
                                        else if (tbl.Rows[0][31].ToString() == "MULTI")
                                        {
                                            // For MULTI, cash, card and Paytm come from ordinals
                                            // 35, 34 and 33. multi_phonepay, ordinal 36, is not
                                            // shown on this path.
                                            multi_cash.Text = tbl.Rows[0][35].ToString();
                                            multi_card.Text = tbl.Rows[0][34].ToString();
                                            multi_paytm.Text = tbl.Rows[0][33].ToString();
                                        }
                                        else if (tbl.Rows[0][31].ToString() == "CHEQUE")
                                        {
                                            textBox29.Text = tbl.Rows[0][40].ToString();
                                            dateTimePicker4.Text = tbl.Rows[0][41].ToString();
                                            textBox27.Text = tbl.Rows[0][42].ToString();

                                        }
                                        else if (tbl.Rows[0][31].ToString() == "NEFT")
                                        {
                                            textBox28.Text = tbl.Rows[0][43].ToString();
                                            dateTimePicker3.Text = tbl.Rows[0][44].ToString();
                                            textBox26.Text = tbl.Rows[0][45].ToString();


                                        }
                                        dataGridView1.Rows.Clear();
                                        Bitmap img = new Bitmap(Application.StartupPath + "/remove.png");
                                        for (int i = 0; i <= tbl.Rows.Count - 1; i++)
                                        {
                                            double price = 0;
                                            double tax_rate = 0;
                                            double view_tax = 0;
                                            double view_basic_price = 0;
                                            double each_cgst = 0;
                                            double sgst_amt = 0;
                                            double cgst_amt = 0;
                                            double each_item_disc_amt = 0;
                                            double item_amt_bfrTax = 0;
                                            double tax_amt = 0;
                                            double item_sgst_amt = 0;
                                            double item_cgst_amt = 0;
                                            double total_amt = 0;
                                            double row_price = 0;
                                            double row_tax_amt = 0;
                                            double row_total_amt = 0;
                                            //for discount type
                                            SQLiteCommand product_command = new SQLiteCommand("select discount_perc,basic_rate,basic_tax_percent,price,pr_cat_id from product where pr_id=@pr_id", con);
                                            product_command.Parameters.AddWithValue("@pr_id", tbl.Rows[i][91].ToString());
                                            product_command.ExecuteNonQuery();
                                            SQLiteDataAdapter returns = new SQLiteDataAdapter(product_command);
                                            DataTable tblrr = new DataTable();
                                            returns.Fill(tblrr);
                                            // CAT here ticks the checkbox without enabling it,
                                            // unlike the edit path, which also sets Enabled.
                                            if (tbl.Rows[0][93].ToString() == "CAT")
                                            {
                                                if (tbl.Rows[0][0].ToString() == "0")
                                                {
                                                    price = 0;
                                                }
                                                else
                                                {
                                                    price = Convert.ToDouble(tblrr.Rows[0][0]);
                                                }
                                                cat_disc.Checked = true;
                                                checkBox1_CheckedChanged(sender, e);
                                            }

                                            else if (tbl.Rows[0][93].ToString() == "CUSTOM")
                                            {
                                                SQLiteCommand command2 = new SQLiteCommand("select DISTINCT(disc_per) from billed_product where bill_id='" + Convert.ToInt32(row.Cells[7].Value).ToString() + "' and disc_per!='0'", con);
                                                command2.ExecuteNonQuery();
                                                SQLiteDataAdapter returns1 = new SQLiteDataAdapter(command2);
                                                DataTable tblrr1 = new DataTable();
                                                returns1.Fill(tblrr1);
                                                if (tbl.Rows[i][0].ToString() == "0")
                                                {
                                                    price = 0;
                                                }
                                                else
                                                {
                                                    price = Convert.ToDouble(tbl.Rows[i][81]);
                                                }
                                                Custom_disc.Checked = true;
                                                cust_combo.Text = tblrr1.Rows[0][0].ToString();
                                                Custom_Grid_Discount();
                                                finalcalculation();
                                                comboBox15_SelectedIndexChanged(sender, e);

                                            }
                                            else if (tbl.Rows[0][93].ToString() == "FLAT")
                                            {
                                                // FLAT on takeout takes both price and flat_combo
                                                // from row i's disc_per, rather than running a
                                                // distinct query.
                                                price = Convert.ToDouble(tbl.Rows[i][81]);
                                                Flat_disc.Checked = true;
                                                flat_combo.Text = tbl.Rows[i][81].ToString();
                                                Flat_Grid_Discount();
                                                finalcalculation();
                                                comboBox14_SelectedIndexChanged(sender, e);
                                            }

                                            // There is no final else here. price was reset to 0 at
                                            // the top of the loop, so any other disc_type gives no
                                            // discount.
                                            if (tblrr.Rows[0][2].ToString() == "0")
                                            {
                                                tax_rate = 0;
                                            }
                                            else
                                            {
                                                tax_rate = Convert.ToDouble(tblrr.Rows[0][2]);
                                            }
                                            //basic price
                                            view_basic_price = Convert.ToDouble(tblrr.Rows[0][1]);
                                            view_tax = tax_rate / 2;
                                            each_cgst = tax_rate / 2;
                                            cgst_amt = (view_basic_price * each_cgst / 100);
                                            sgst_amt = (view_basic_price * view_tax / 100);
                                            // In this path the intermediate amounts are rounded to
                                            // 2 places rather than 3, and cgst_amt and sgst_amt
                                            // are left unrounded. The same bill can therefore show
                                            // slightly different figures here than in the edit
                                            // path.
                                            each_item_disc_amt = Math.Round(view_basic_price * Convert.ToDouble((tbl.Rows[i][79])) * price / 100, 2);
                                            item_amt_bfrTax = Math.Round((view_basic_price * Convert.ToDouble(tbl.Rows[i][79]) - each_item_disc_amt), 2);
                                            tax_amt = Math.Round(item_amt_bfrTax * tax_rate / 100, 2);

                                            item_sgst_amt = Math.Round(item_amt_bfrTax * view_tax / 100, 2);

                                            item_cgst_amt = Math.Round(item_amt_bfrTax * each_cgst / 100, 2);
                                            total_amt = Math.Round(item_amt_bfrTax + tax_amt, 2);
                                            // Two-place rounding here, for example basic 33.333 by
                                            // quantity 3 gives 99.999, which rounds to 100.
                                            row_price = Math.Round(view_basic_price * Convert.ToDouble(tbl.Rows[i][79]), 2);

                                            row_tax_amt = Math.Round((Convert.ToDouble(tbl.Rows[i][71])) * (Convert.ToDouble(tbl.Rows[i][79])) * (Convert.ToDouble(tbl.Rows[i][72])) / 100, 2);

                                            // Two-place rounding: 200 + 36.004 gives 236. The edit
                                            // path instead rounds this value to a whole number.
                                            row_total_amt = Math.Round(row_price + row_tax_amt, 2);
                                            dataGridView1.Rows.Add
                                                (
                                                tbl.Rows[i][91].ToString(),
                                                tbl.Rows[i][68].ToString(),
                                                tbl.Rows[i][70].ToString(),
                                                tbl.Rows[i][71].ToString(),
                                                tbl.Rows[i][79].ToString(),
                                                row_price,
                                                tbl.Rows[i][72].ToString(),
                                                row_tax_amt,
                                                tblrr.Rows[0][3].ToString(),
                                                row_total_amt,
                                                tblrr.Rows[0][4].ToString(),
                                                null,
                                                view_tax,
                                                each_cgst,
                                                sgst_amt,
                                                cgst_amt,
                                                each_item_disc_amt,
                                                item_amt_bfrTax,
                                                tax_amt,//view_tax_amt
                                                item_sgst_amt,
                                                item_cgst_amt,
                                                total_amt,
                                                tbl.Rows[i][67].ToString(),
                                                price,
                                                tbl.Rows[i][66].ToString(),
                                                tbl.Rows[i][95].ToString()
                                                );
                                            ((DataGridViewImageCell)dataGridView1.Rows[i].Cells[11]).Value = img;

                                        }
                                        // The advance boxes get advance_amount before the balance
                                        // test, and textBox77 feeds the NC check below.
                                        textBox76.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                        textBox77.Text = Convert.ToDouble(tbl.Rows[0][26]).ToString();
                                        tabControl1.SelectTab("tabPage1");
                                        tabPage1.Focus();
                                        // A balance shown exactly as "0" locks payment. Any other
                                        // text, such as "0.00", leaves the modes open.
                                        if (Balance.Text == "0")
                                        {
                                            tableLayoutPanel1.Enabled = false;
                                        }
                                        else
                                        {
                                            tableLayoutPanel1.Enabled = true;

                                            // Once an advance exists, NC is disabled; with no
                                            // advance it is re-enabled. This mirrors the
                                            // combination handover.
                                            if (Convert.ToDouble(textBox77.Text) > 0)
                                            {
                                                foreach (RadioButton rb in tableLayoutPanel1.Controls.OfType<RadioButton>())
                                                {
                                                    if (rb.Text == "NC")
                                                    {
                                                        rb.Enabled = false;
                                                    }
                                                }

                                            }
                                            else
                                            {

                                                foreach (RadioButton rb in this.tableLayoutPanel1.Controls.OfType<RadioButton>())
                                                {
                                                    if (rb.Text == "NC")
                                                    {
                                                        rb.Enabled = true;
                                                    }
                                                }
                                            }
                                        }

                                        // For handover, items, discount and advance are locked,
                                        // leaving only payment open.
                                        panel1.Enabled = false;
                                        panel2.Enabled = false;
                                        panel11.Enabled = false;
                                        Advance.Enabled = false;
                                        // Disabling the grid also stops the remove image cells
                                        // from being clicked during handover.
                                        dataGridView1.Enabled = false;
                                    }
                                    else
                                    {
                                        MessageBox.Show("POST DATED ORDER!!!");
                                        // This undoes the billflag set for handover, so the
                                        // advance tab is not left in bill mode.
                                        Class1.billflag = 0;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception in the plain handover, such as a product with
                                    // no row in the product table, ends here. billflag may already
                                    // be 1 at that point.
                                    MessageBox.Show(ex.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.ToString()); }
                }//order takeout
                // The using block disposes the connection even if this line is skipped.
                con.Close();
            }
        }
    }
}
