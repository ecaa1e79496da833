/*
 * Saves edits to an existing credit bill into the local SQLite database, reading every input from
 * the open main form's controls and grid. Inside one transaction it rewrites the bill header row
 * in product_billdetail. It then walks the product grid and, for each row, either rewrites the
 * matching billed_product rows or inserts a new one, recomputing discount, SGST/CGST split and
 * totals from the product table. Last, it blanks the bill's billed_product rows whose edit_status
 * is '1', then commits. Form state comes from the shared MainForm instance, and user and bill ids
 * come from static fields on Class1.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Although the class derives from MainForm, all inputs are read through frm, the already open
    /// form, not through this instance's own inherited controls.
    /// </summary>
    class CR_update : MainForm
    {
        /// <summary>
        /// Looks up the form registered as "MainForm" in Application.OpenForms when this object is
        /// constructed, so a CR_update must be created while that form is open; otherwise frm is
        /// null and every access in Cr_update throws.
        /// </summary>
        MainForm frm = (MainForm)Application.OpenForms["MainForm"];
        /// <summary>
        /// Before calling, label77 must hold the id of an existing product_billdetail row, every
        /// grid row must carry a pr_id present in the product table, and Class1.userid and
        /// Class1.bill_id must be set. An exception at any step skips Commit, so the bill is left
        /// as it was.
        /// </summary>
        public void Cr_update()
        {

            // ConnectionStrings returns null for an unknown name, so a missing "localdatabase"
            // entry fails here with a NullReferenceException before anything is touched.
            using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {

                connection.Close();
                // Close on a freshly built connection has no effect; Open is what connects.
                connection.Open();
                // Every read and write below runs on this connection under one transaction, which
                // is committed only at the end of the method.
                SQLiteTransaction tx = connection.BeginTransaction();

                // "hh:mm tt" is a 12-hour clock with an AM/PM designator, so 14:05 is stored as
                // "02:05 PM". The date uses the sortable "yyyy-MM-dd" form.
                String time = DateTime.Now.ToString("hh:mm tt");
                String date = DateTime.Now.ToString("yyyy-MM-dd");

                // Finds the header row of the bill being edited, keyed by the id shown in label77;
                // its first column supplies the key for the UPDATE below.
                SQLiteCommand cmd2 = new SQLiteCommand("select * from product_billdetail where bill_id=@bill_id", connection);
                cmd2.Parameters.Add(new SQLiteParameter("@bill_id", frm.label77.Text));
                cmd2.ExecuteNonQuery();
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd2);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // Rewrites the whole header row in one statement, so each of the 40 SET
                // placeholders plus @bill_id must get a parameter below, or the statement fails.
                string pd = "UPDATE product_billdetail SET bno=@bno,bill_no=@bill_no,edit_date=@edit_date,edit_time=@edit_time,in_no=@in_no,invoice_no=@invoice_no,invoice_date=@invoice_date,invoice_time=@invoice_time,total_basic_price=@total_basic_price,disc_total_amt=@disc_total_amt,basic_aft_disc=@basic_aft_disc,tax_aft_disc=@tax_aft_disc,total_amount=@total_amount,advance_amount=@advance_amount,balance_amount=@balance_amount,paid_amt=@paid_amt,total_paid_amount=@total_paid_amount,mop=@mop,final_mop=@final_mop,cust_name=@cust_name,cust_phone=@cust_phone,cust_gst=@cust_gst,cust_address=@cust_address,album_no=@album_no,shape=@shape,remarks=@remarks,ord_edited_by=@ord_edited_by,disc_given_by=@disc_given_by,disc_given_to=@disc_given_to,delivery_date=@delivery_date,delivery_time=@delivery_time,delivery_day=@delivery_day,msg=@msg,ord_remarks=@ord_remarks,user_id=@user_id,branch=@branch,status=@status,re_print=@re_print,sync_status=@sync_status,stlmnt_status=@stlmnt_status where bill_id=@bill_id";

                using (SQLiteCommand cmd0 = new SQLiteCommand(pd, connection))
                {

                    cmd0.Parameters.Add(new SQLiteParameter("@bno", frm.label69.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox3.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@edit_date", date));
                    cmd0.Parameters.Add(new SQLiteParameter("@edit_time", time));
                    // The four invoice fields are reset to the text "0" on every save of a credit
                    // order.
                    cmd0.Parameters.Add(new SQLiteParameter("@in_no", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@invoice_no", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@invoice_date", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@invoice_time", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.cr_TotalBasic.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@disc_total_amt", frm.cr_totalDisc.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.cr_totalTaxable.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.cr_totalTax.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@total_amount", frm.cr_grandTot.Text.ToString()));
                    // For a credit order, advance, balance and paid amounts are all "0", while
                    // total_paid_amount below is set equal to the grand total, and both
                    // payment-mode fields are "CREDIT".
                    cmd0.Parameters.Add(new SQLiteParameter("@advance_amount", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@balance_amount", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@paid_amt", "0"));
                    cmd0.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.cr_grandTot.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@mop", "CREDIT"));
                    cmd0.Parameters.Add(new SQLiteParameter("@final_mop", "CREDIT"));
                    cmd0.Parameters.Add(new SQLiteParameter("@cust_name", frm.cr_custName.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@cust_phone", frm.cr_custMbl.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@cust_gst", frm.cr_custGST.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox10.Text.ToString()));
                    // A "-" or empty album entry binds a parameter that has a type but no value,
                    // so the column is written as NULL rather than as the dash.
                    if (frm.cr_album.Text == "-" || frm.cr_album.Text == "")
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@album_no", DbType.AnsiString));
                    }
                    else
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@album_no", frm.cr_album.Text.ToString()));
                    }
                    if (frm.cr_shape.Text == "-" || frm.cr_shape.Text == "")
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@shape", DbType.AnsiString));
                    }
                    else
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@shape", frm.cr_shape.Text.ToString()));
                    }
                    if (frm.cr_remarks.Text == "-" || frm.cr_remarks.Text == "")
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@remarks", DbType.AnsiString));
                    }
                    else
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@remarks", frm.cr_remarks.Text.ToString()));
                    }
                    cmd0.Parameters.Add(new SQLiteParameter("@ord_edited_by", frm.cr_OrdTakenBy.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@disc_given_by", frm.textBox2.Text));
                    // disc_given_to is filled with the customer name, the same text as cust_name.
                    cmd0.Parameters.Add(new SQLiteParameter("@disc_given_to", frm.cr_custName.Text.ToString()));
                    // The delivery day is derived from the same picker value as the date, so the
                    // two always agree. DayOfWeek.ToString gives the English name, such as
                    // "Monday".
                    cmd0.Parameters.Add(new SQLiteParameter("@delivery_date", frm.cr_deliveryDate.Value.ToString("yyyy-MM-dd")));
                    cmd0.Parameters.Add(new SQLiteParameter("@delivery_time", frm.cr_deliveryTime.Text.ToString()));
                    cmd0.Parameters.Add(new SQLiteParameter("@delivery_day", frm.cr_deliveryDate.Value.DayOfWeek.ToString()));
                    // Unlike album, shape and remarks, an empty or "-" message is stored as the
                    // text "0", not NULL.
                    if (frm.cr_message.Text == "-" || frm.cr_message.Text == "")
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@msg", "0"));
                    }
                    else
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@msg", frm.cr_message.Text.ToString()));
                    }
                    // ord_remarks is filled from the same cr_remarks box as remarks, with the same
                    // NULL rule, so both columns hold the same value.
                    if (frm.cr_remarks.Text == "-" || frm.cr_remarks.Text == "")
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@ord_remarks", DbType.AnsiString));
                    }
                    else
                    {
                        cmd0.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.cr_remarks.Text.ToString()));
                    }
                    // The editing user's id comes from the static Class1.userid, not from the
                    // form.
                    cmd0.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                    cmd0.Parameters.Add(new SQLiteParameter("@branch", frm.textBox9.Text));
                    // Each save puts the bill back to "pending" for status, sync and settlement,
                    // and sets re_print to 1.
                    cmd0.Parameters.Add(new SQLiteParameter("@status", "pending"));
                    cmd0.Parameters.Add(new SQLiteParameter("@re_print", 1));
                    cmd0.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));
                    cmd0.Parameters.Add(new SQLiteParameter("@stlmnt_status", "pending"));
                    // The key is the first column of the first row found above. If label77 matches
                    // no bill, Rows[0] throws and nothing is committed.
                    cmd0.Parameters.Add(new SQLiteParameter("@bill_id", dt.Rows[0][0]));
                    cmd0.ExecuteNonQuery();
                }

                // Each grid row is matched against the bill's stored lines by product id. Existing
                // lines are rewritten in place, and products with no stored line are inserted.
                foreach (DataGridViewRow fo in frm.dataGridView2.Rows)
                {

                    // Filters by the grid row's product id and by label77's bill id, which can
                    // return several rows if a product appears more than once on the bill.
                    SQLiteCommand cmd = new SQLiteCommand("select * from billed_product where pr_id=@pr_id and bill_id=@bill_id", connection);
                    cmd.Parameters.Add(new SQLiteParameter("@pr_id", fo.Cells["dataGridViewTextBoxColumn1"].Value));
                    cmd.Parameters.Add(new SQLiteParameter("@bill_id", frm.label77.Text));
                    cmd.ExecuteNonQuery();
                    SQLiteDataAdapter ad = new SQLiteDataAdapter(cmd);
                    DataTable dtable = new DataTable();
                    ad.Fill(dtable);

                    // A non-empty result means the product is already on the bill, so its rows are
                    // updated. An empty result leads to the insert branch below.
                    if (dtable.Rows.Count != 0)
                    {
                        for (int k = 0; k < dtable.Rows.Count; k++)
                        {

                            // A stored row is rewritten only when the value at column index 25
                            // converts to the same integer as the grid's product id. A null grid
                            // cell converts to 0 here.
                            if (Convert.ToInt32(fo.Cells["dataGridViewTextBoxColumn1"].Value) == Convert.ToInt32(dtable.Rows[k][25]))
                            {
                                int productId = Convert.ToInt32(fo.Cells["dataGridViewTextBoxColumn1"].Value);
                                // Column 0 of the stored row is its bill_pr_id, which the UPDATE
                                // below uses as its only key, so each matching row is rewritten
                                // individually.
                                int bill_pr_id = Convert.ToInt32(dtable.Rows[k][0]);
                                // Sets every line field, including pr_id and bill_id, from the
                                // grid and the recomputed amounts. The bill_pr_id key is spliced
                                // into the text as a quoted integer.
                                String tb = "UPDATE billed_product SET product_name=@product_name,uom=@uom,quantity=@quantity,pc_qty=@pc_qty,basic_rate=@basic_rate,basic_price=@basic_price,price=@price,disc_per=@disc_per,disc_amount=@disc_amount,item_taxable_amt=@item_taxable_amt,tax_percentage=@tax_percentage,sgst_tax=@sgst_tax,cgst_tax=@cgst_tax,item_tax_amt=@item_tax_amt,sgst_base_tax_amt=@sgst_base_tax_amt,sgst_tax_amount=@sgst_tax_amount,cgst_base_tax_amt=@cgst_base_tax_amt,cgst_tax_amount=@cgst_tax_amount,total_price=@total_price,bill_status=@bill_status,pr_id=@pr_id,cat_name=@cat_name,bill_id=@bill_id,edit_status=@edit_status,disc_type=@disc_type,sd_status=@sd_status,hsn_code=@hsn_code,product_no=@product_no where bill_pr_id ='" + bill_pr_id.ToString() + "'";
                                using (SQLiteCommand cmd1 = new SQLiteCommand(tb, connection))
                                {
                                    // All amounts start at 0 for each stored row and are
                                    // recomputed from scratch, so nothing carries over between
                                    // grid rows.
                                    double sd = 0;
                                    double basic_rate = 0;
                                    double Bal_basic_tax_percent = 0;
                                    double s_tax = 0;
                                    double c_tax = 0;
                                    double pc_s_tax = 0;
                                    double pc_disc_amt = 0;
                                    double pc_gt = 0;
                                    double pc_item_taxable_amt = 0;
                                    double pc_item_tax_amt = 0;
                                    double pc_item_sgst_tax_amt = 0;
                                    double pc_item_sgst_base_tax_amt = 0;
                                    double pc_item_cgst_tax_amt = 0;
                                    double pc_item_cgst_base_tax_amt = 0;
                                    double discount_amount = 0;
                                    double tax_after_discount = 0;
                                    double t_aft_discount = 0;

                                    // The product's current discount_perc, basic_rate and
                                    // basic_tax_percent drive the math; if the product id is not
                                    // in the table, Rows[0] below throws.
                                    SQLiteCommand cmd3 = new SQLiteCommand("select discount_perc,basic_rate,basic_tax_percent from product where pr_id=@pr_id", connection);
                                    cmd3.Parameters.Add(new SQLiteParameter("@pr_id", fo.Cells["dataGridViewTextBoxColumn1"].Value.ToString()));
                                    cmd3.ExecuteNonQuery();
                                    SQLiteDataAdapter dat = new SQLiteDataAdapter(cmd3);
                                    DataTable d = new DataTable();
                                    dat.Fill(d);

                                    // The unit rate for all amounts comes from the product table,
                                    // not from the grid's rate cell.
                                    basic_rate = Convert.ToDouble(d.Rows[0][1]);

                                    // The stored text "0" maps straight to 0. Any other value is
                                    // converted, so a non-numeric entry throws and aborts the
                                    // save.
                                    if (d.Rows[0][2].ToString() == "0")
                                    {
                                        Bal_basic_tax_percent = 0;
                                    }
                                    else
                                    {
                                        Bal_basic_tax_percent = Convert.ToDouble(d.Rows[0][2]);
                                    }

                                    // The discount percent is chosen in a fixed order: custom,
                                    // then category, then flat, then none. Custom and category
                                    // apply only when the product's discount_perc is not the text
                                    // "0", so those products fall through to flat or to 0.
                                    // The percent is parsed as a double, so fractional
                                    // discounts such as "7.5" are accepted.
                                    if (frm.cr_ComboCustom.Text != "" && frm.cr_custom.Checked == true && d.Rows[0][0].ToString() != "0")
                                    {
                                        sd = Convert.ToDouble(frm.cr_ComboCustom.Text);
                                    }
                                    else if (frm.cr_cat.Checked == true && d.Rows[0][0].ToString() != "0")
                                    {
                                        // In the category case the percent is the product's own
                                        // discount_perc, so each product in the grid can get a
                                        // different percent.
                                        sd = Convert.ToDouble(d.Rows[0][0].ToString());
                                        
                                    }
                                    else if (frm.cr_comboFlat.Text != "" && frm.cr_flat.Checked == true)
                                    {
                                        sd = Convert.ToDouble(frm.cr_comboFlat.Text);
                                    }
                                    else
                                    {
                                        sd = 0;
                                    }

                                    //discount amount
                                    pc_disc_amt = Math.Round((basic_rate * sd / 100), 2);
                                    // Worked figures for one unit, at rate 100, discount 10 and
                                    // tax 18: pc_disc_amt = 10, discount_amount = 90,
                                    // tax_after_discount = 16.2 and t_aft_discount = 106.2. Each
                                    // step is rounded to 2 places before the next step uses it.
                                    discount_amount = Math.Round((basic_rate - pc_disc_amt), 2);
                                    tax_after_discount = Math.Round((discount_amount * Bal_basic_tax_percent / 100), 2);
                                    t_aft_discount = Math.Round((discount_amount + tax_after_discount), 2);

                                    //sgst cgst 

                                    s_tax = Bal_basic_tax_percent / 2;
                                    // The tax rate is split evenly into the two halves, so 18
                                    // becomes 9 and 9. An odd rate such as 5 gives 2.5 each.
                                    c_tax = Bal_basic_tax_percent / 2;


                                    // These base amounts are per unit on the undiscounted rate.
                                    // Because both halves are equal, using c_tax for one and s_tax
                                    // for the other gives the same number, for example 9 at rate
                                    // 100 and 18%.
                                    pc_item_sgst_base_tax_amt = Math.Round((basic_rate * c_tax / 100), 2);
                                    pc_item_cgst_base_tax_amt = Math.Round((basic_rate * s_tax / 100), 2);
                                    // Discount for the whole line is rate × grid quantity (column
                                    // 5) × percent / 100, rounded with no digits argument, so to a
                                    // whole number with .NET's default to-even rule. For example,
                                    // 100 × 2 × 10 / 100 = 20, and 125 × 1 × 10 / 100 = 12.5,
                                    // which becomes 12.
                                    pc_gt = Math.Round((basic_rate * (Convert.ToDouble(fo.Cells["dataGridViewTextBoxColumn5"].Value)) * sd / 100));


                                    // Taxable amount is gross minus that whole-number discount:
                                    // 100 × 2 − 20 = 180. With 125 and 12 it is 113.
                                    pc_item_taxable_amt = Math.Round((basic_rate * (Convert.ToDouble(fo.Cells["dataGridViewTextBoxColumn5"].Value)) - pc_gt), 2);
                                    pc_item_sgst_tax_amt = Math.Round((pc_item_taxable_amt * (s_tax) / 100), 2);
                                    pc_item_cgst_tax_amt = Math.Round((pc_item_taxable_amt * (c_tax) / 100), 2);
                                    // Each half is computed on the taxable amount and rounded
                                    // separately before summing. At 180 and 9% each, that is 16.2
                                    // + 16.2 = 32.4.
                                    pc_item_tax_amt = Math.Round((pc_item_sgst_tax_amt + pc_item_cgst_tax_amt), 2);

                                    // The line total is taxable plus tax, so 180 + 32.4 = 212.4 in
                                    // the running example.
                                    pc_s_tax = Math.Round((pc_item_taxable_amt + pc_item_tax_amt), 2);

                                    cmd1.Parameters.Add(new SQLiteParameter("@product_name", fo.Cells["dataGridViewTextBoxColumn2"].Value));
                                    cmd1.Parameters.Add(new SQLiteParameter("@uom", fo.Cells["dataGridViewTextBoxColumn3"].Value));
                                    // The quantity is stored as the raw grid value, while pc_qty
                                    // is always 1.
                                    cmd1.Parameters.Add(new SQLiteParameter("@quantity", (fo.Cells["dataGridViewTextBoxColumn5"].Value)));
                                    cmd1.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                                    // The stored basic_rate is the grid's rate cell (column 4),
                                    // while every computed amount above used the product table's
                                    // rate.
                                    cmd1.Parameters.Add(new SQLiteParameter("@basic_rate", fo.Cells["dataGridViewTextBoxColumn4"].Value));
                                    // Both arms bind t_aft_discount, so in this update branch
                                    // basic_price is always the per-unit discounted price with
                                    // tax, such as 106.2, whatever discount box is checked.
                                    if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true && sd != 0))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@basic_price", t_aft_discount));
                                    }
                                    else
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@basic_price", t_aft_discount));
                                    }
                                    cmd1.Parameters.Add(new SQLiteParameter("@price", fo.Cells["dataGridViewTextBoxColumn6"].Value));
                                    // disc_per holds the percent chosen above and disc_amount
                                    // holds the whole-number line discount pc_gt, not the per-unit
                                    // pc_disc_amt.
                                    cmd1.Parameters.Add(new SQLiteParameter("@disc_per", sd));
                                    cmd1.Parameters.Add(new SQLiteParameter("@disc_amount", pc_gt));
                                    cmd1.Parameters.Add(new SQLiteParameter("@item_taxable_amt", pc_item_taxable_amt));
                                    // tax_percentage is copied from the grid (column 7), whereas
                                    // the SGST/CGST split was taken from the product table's
                                    // basic_tax_percent.
                                    cmd1.Parameters.Add(new SQLiteParameter("@tax_percentage", fo.Cells["dataGridViewTextBoxColumn7"].Value));
                                    cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax", s_tax));
                                    cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax", c_tax));
                                    // In the update branch the checkbox test chooses between
                                    // identical values, so the computed tax, base amounts and
                                    // total are stored in every mode. The insert branch below
                                    // differs here.
                                    if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@item_tax_amt", pc_item_tax_amt));
                                    }
                                    else
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@item_tax_amt", pc_item_tax_amt));
                                    }
                                    if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                                    {
                                        // The sgst and cgst base parameters take the
                                        // opposite-named locals. Since both halves are equal, the
                                        // stored values are the same either way.
                                        cmd1.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", pc_item_cgst_base_tax_amt));
                                        cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", pc_item_sgst_tax_amt));

                                    }
                                    else
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", pc_item_cgst_base_tax_amt));
                                        cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", pc_item_sgst_tax_amt));
                                    }
                                    if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", pc_item_sgst_base_tax_amt));
                                        cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", pc_item_cgst_tax_amt));

                                    }
                                    else
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", pc_item_sgst_base_tax_amt));
                                        cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", pc_item_cgst_tax_amt));
                                    }
                                    if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@total_price", pc_s_tax));
                                    }
                                    else
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@total_price", pc_s_tax));
                                    }
                                    cmd1.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                                    cmd1.Parameters.Add(new SQLiteParameter("@pr_id", fo.Cells["dataGridViewTextBoxColumn1"].Value));
                                    cmd1.Parameters.Add(new SQLiteParameter("@cat_name", fo.Cells["dataGridViewTextBoxColumn22"].Value));
                                    // Lines are written with Class1.bill_id, while the lookups
                                    // matched on label77's text. Both must name the same bill for
                                    // later lookups of this bill to find these rows.
                                    cmd1.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                    // Setting edit_status to '0' keeps every line written here out
                                    // of the edit_status = '1' clearing pass at the end.
                                    cmd1.Parameters.Add(new SQLiteParameter("@edit_status", "0"));
                                    // disc_type follows the checkboxes alone, so a product whose
                                    // discount_perc is "0" can be tagged CUSTOM or CAT while
                                    // disc_per holds 0 or the flat percent.
                                    if (frm.cr_custom.Checked == true)
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "CUSTOM"));
                                    }
                                    else if (frm.cr_cat.Checked == true)
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "CAT"));
                                    }
                                    else if (frm.cr_flat.Checked == true)
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "FLAT"));
                                    }
                                    else
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                                    }
                                    cmd1.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                                    cmd1.Parameters.Add(new SQLiteParameter("@hsn_code", fo.Cells["Column15"].Value));
                                    cmd1.Parameters.Add(new SQLiteParameter("@product_no", fo.Cells["cr_product_no"].Value));
                                    cmd1.ExecuteNonQuery();
                                    cmd1.Parameters.Clear();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Inserts a new line for a grid product not yet on the bill, using the
                        // same 28 columns the update branch sets.
                        String p = "insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,edit_status,disc_type,sd_status,hsn_code,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@edit_status,@disc_type,@sd_status,@hsn_code,@product_no)";
                        using (SQLiteCommand cmd1 = new SQLiteCommand(p, connection))
                        {
                            // The math below repeats the update branch, so a change to one
                            // calculation has to be made in both branches to keep edited and added
                            // lines consistent.
                            double sd = 0;
                            double basic_rate = 0;
                            double Bal_basic_tax_percent = 0;
                            double s_tax = 0;
                            double c_tax = 0;
                            double pc_s_tax = 0;
                            double pc_disc_amt = 0;
                            double pc_gt = 0;
                            double pc_item_taxable_amt = 0;
                            double pc_item_tax_amt = 0;
                            double pc_item_sgst_tax_amt = 0;
                            double pc_item_sgst_base_tax_amt = 0;
                            double pc_item_cgst_tax_amt = 0;
                            double pc_item_cgst_base_tax_amt = 0;
                            double discount_amount = 0;
                            double tax_after_discount = 0;
                            double t_aft_discount = 0;


                            // Convert.ToString turns a null cell into an empty string, which
                            // matches no product, so Rows[0] below throws.
                            SQLiteCommand cmd3 = new SQLiteCommand("select discount_perc,basic_rate,basic_tax_percent from product where pr_id=@pr_id", connection);
                            cmd3.Parameters.Add(new SQLiteParameter("@pr_id", Convert.ToString(fo.Cells["dataGridViewTextBoxColumn1"].Value)));


                            cmd3.ExecuteNonQuery();
                            SQLiteDataAdapter dat = new SQLiteDataAdapter(cmd3);
                            DataTable d = new DataTable();
                            dat.Fill(d);

                            basic_rate = Convert.ToDouble(d.Rows[0][1]);

                            if (d.Rows[0][2].ToString() == "0")
                            {
                                Bal_basic_tax_percent = 0;
                            }
                            else
                            {
                                Bal_basic_tax_percent = Convert.ToDouble(d.Rows[0][2]);
                            }


                            // Uses the same discount precedence as the update branch: custom, then
                            // category, then flat, then 0.
                            if (frm.cr_ComboCustom.Text != "" && frm.cr_custom.Checked == true && d.Rows[0][0].ToString() != "0")
                            {
                                sd = Convert.ToDouble(frm.cr_ComboCustom.Text);
                            }
                            else if (frm.cr_cat.Checked == true && d.Rows[0][0].ToString() != "0")
                            {
                                sd = Convert.ToDouble(d.Rows[0][0].ToString());
                            }
                            else if (frm.cr_comboFlat.Text != "" && frm.cr_flat.Checked == true)
                            {
                                sd = Convert.ToDouble(frm.cr_comboFlat.Text);
                            }
                            else
                            {
                                sd = 0;
                            }
                            //discount amount
                            pc_disc_amt = Math.Round((basic_rate * sd / 100), 2);
                            // Same per-unit chain as above. At rate 100, 10% and 18%,
                            // discount_amount = 90 and t_aft_discount = 106.2.
                            discount_amount = Math.Round((basic_rate - pc_disc_amt), 2);
                            tax_after_discount = Math.Round((discount_amount * Bal_basic_tax_percent / 100), 2);
                            t_aft_discount = Math.Round((discount_amount + tax_after_discount), 2);

                            //sgst cgst 
                            s_tax = Bal_basic_tax_percent / 2;
                            c_tax = Bal_basic_tax_percent / 2;

                            pc_item_sgst_base_tax_amt = Math.Round((basic_rate * c_tax / 100), 2);
                            pc_item_cgst_base_tax_amt = Math.Round((basic_rate * s_tax / 100), 2);
                            // Same whole-number line discount as the update branch, based on the
                            // grid quantity in column 5.
                            pc_gt = Math.Round((basic_rate * (Convert.ToDouble(fo.Cells["dataGridViewTextBoxColumn5"].Value)) * sd / 100));


                            pc_item_taxable_amt = Math.Round((basic_rate * (Convert.ToDouble(fo.Cells["dataGridViewTextBoxColumn5"].Value)) - pc_gt), 2);
                            pc_item_sgst_tax_amt = Math.Round((pc_item_taxable_amt * (s_tax) / 100), 2);
                            pc_item_cgst_tax_amt = Math.Round((pc_item_taxable_amt * (c_tax) / 100), 2);
                            pc_item_tax_amt = Math.Round((pc_item_sgst_tax_amt + pc_item_cgst_tax_amt), 2);

                            pc_s_tax = Math.Round((pc_item_taxable_amt + pc_item_tax_amt), 2);

                            cmd1.Parameters.Add(new SQLiteParameter("@product_name", fo.Cells["dataGridViewTextBoxColumn2"].Value));
                            cmd1.Parameters.Add(new SQLiteParameter("@uom", fo.Cells["dataGridViewTextBoxColumn3"].Value));
                            cmd1.Parameters.Add(new SQLiteParameter("@quantity", (fo.Cells["dataGridViewTextBoxColumn5"].Value)));
                            cmd1.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                            cmd1.Parameters.Add(new SQLiteParameter("@basic_rate", fo.Cells["dataGridViewTextBoxColumn4"].Value));
                            // Unlike the update branch, this branch falls back to the grid's
                            // column 9 when no discount mode applies, or when flat is checked but
                            // resolved to 0%.
                            if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true && (sd != 0)))
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@basic_price", t_aft_discount));
                            }
                            else
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@basic_price", fo.Cells["dataGridViewTextBoxColumn9"].Value));
                            }
                            cmd1.Parameters.Add(new SQLiteParameter("@price", fo.Cells["dataGridViewTextBoxColumn6"].Value));
                            cmd1.Parameters.Add(new SQLiteParameter("@disc_per", sd));
                            cmd1.Parameters.Add(new SQLiteParameter("@disc_amount", pc_gt));
                            cmd1.Parameters.Add(new SQLiteParameter("@item_taxable_amt", pc_item_taxable_amt));
                            cmd1.Parameters.Add(new SQLiteParameter("@tax_percentage", fo.Cells["dataGridViewTextBoxColumn7"].Value));
                            cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax", s_tax));
                            cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax", c_tax));
                            // With no discount box checked, the inserted tax comes from grid
                            // column 8 instead of the computed amount. The split SGST/CGST amounts
                            // below are still the computed ones.
                            if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@item_tax_amt", pc_item_tax_amt));
                            }
                            else
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@item_tax_amt", fo.Cells["dataGridViewTextBoxColumn8"].Value));
                            }
                            if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", pc_item_cgst_base_tax_amt));
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", pc_item_sgst_tax_amt));

                            }
                            else
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", pc_item_cgst_base_tax_amt));
                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", pc_item_sgst_tax_amt));
                            }
                            if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", pc_item_sgst_base_tax_amt));
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", pc_item_cgst_tax_amt));

                            }
                            else
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", pc_item_sgst_base_tax_amt));
                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", pc_item_cgst_tax_amt));
                            }
                            // With no discount box checked, the inserted total comes from grid
                            // column 10, so it can differ from the computed taxable-plus-tax
                            // figure.
                            if ((frm.cr_custom.Checked == true || frm.cr_cat.Checked == true) || (frm.cr_flat.Checked == true))
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@total_price", pc_s_tax));
                            }
                            else
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@total_price", fo.Cells["dataGridViewTextBoxColumn10"].Value));
                            }
                            cmd1.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                            cmd1.Parameters.Add(new SQLiteParameter("@pr_id", fo.Cells["dataGridViewTextBoxColumn1"].Value));
                            cmd1.Parameters.Add(new SQLiteParameter("@cat_name", fo.Cells["dataGridViewTextBoxColumn22"].Value));
                            // New lines are tied to Class1.bill_id, the same key the update branch
                            // writes.
                            cmd1.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            cmd1.Parameters.Add(new SQLiteParameter("@edit_status", "0"));
                            // Same checkbox precedence as the update branch, so added lines and
                            // edited lines of one save carry the same disc_type.
                            if (frm.cr_custom.Checked == true)
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "CUSTOM"));
                            }
                            else if (frm.cr_cat.Checked == true)
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "CAT"));
                            }
                            else if (frm.cr_flat.Checked == true)
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "FLAT"));
                            }
                            else
                            {
                                cmd1.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                            }
                            cmd1.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                            cmd1.Parameters.Add(new SQLiteParameter("@hsn_code", fo.Cells["Column15"].Value));
                            cmd1.Parameters.Add(new SQLiteParameter("@product_no", fo.Cells["cr_product_no"].Value));
                            cmd1.ExecuteNonQuery();
                            cmd1.Parameters.Clear();
                        }
                    }
                }

                // After the grid pass, this collects the bill's lines still flagged edit_status
                // '1'. Lines written above carry '0', so only stored lines the pass did not
                // rewrite can match.
                SQLiteCommand cmd4 = new SQLiteCommand("select * from billed_product where bill_id=@bill_id and edit_status='1'", connection);
                cmd4.Parameters.Add(new SQLiteParameter("@bill_id", frm.label77.Text));
                cmd4.ExecuteNonQuery();
                SQLiteDataAdapter da1 = new SQLiteDataAdapter(cmd4);
                DataTable dtable1 = new DataTable();
                da1.Fill(dtable1);

                // The UPDATE inside filters on bill_id and edit_status, not on the row's key, so
                // each pass blanks every flagged line of that bill and later passes repeat the
                // same change.
                if (dtable1 != null)
                {
                    for (int p = 0; p < dtable1.Rows.Count; p++)
                    {
                        int billPrId = Convert.ToInt32(dtable1.Rows[p][0]);

                        SQLiteCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.Text;
                        // Soft-clears the lines by overwriting their product and amount fields
                        // with '0' while keeping the row, its bill_id and its edit_status '1'.
                        command.CommandText = "UPDATE billed_product SET product_name='0',uom='0',quantity='0',pc_qty='0',basic_rate='0',basic_price='0',price='0',disc_per='0',disc_amount='0',item_taxable_amt='0',tax_percentage='0',sgst_tax='0',cgst_tax='0',item_tax_amt='0',sgst_base_tax_amt='0',sgst_tax_amount='0',cgst_base_tax_amt='0',cgst_tax_amount='0',total_price='0',bill_status='0',pr_id='0',cat_name='0',disc_type='0',hsn_code='0',sd_status='running',product_no='0' where bill_id=@bill_id and edit_status='1'";
                        // The bill id comes from column index 24 of the flagged row found above,
                        // not from label77.
                        command.Parameters.Add(new SQLiteParameter("@bill_id", dtable1.Rows[p][24]));
                        command.ExecuteNonQuery();

                    }
                }

                // Only here do the header rewrite, line updates, inserts and clearing become
                // visible together. A throw anywhere earlier leaves none of them applied.
                tx.Commit();
                // Close is also performed by the enclosing using block when it disposes the
                // connection.
                connection.Close();
            }

        }
    }
}
