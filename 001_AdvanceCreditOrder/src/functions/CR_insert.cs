/*
 * Saves a credit order from the open main form into the local SQLite database within one
 * transaction. It inserts one header row into product_billdetail from form fields, with CREDIT as
 * the payment mode and pending statuses, then reads back that row's id into the shared
 * Class1.bill_id. For each row of dataGridView2 it looks up the product's discount, base rate and
 * tax percent, picks a discount from the custom, category or flat checkboxes, and recomputes the
 * discount, GST split and totals before inserting a billed_product row linked by that id. The
 * header must be written first because every item row carries its id, and Commit runs only after
 * the last item row is written.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Inherits MainForm, but every value it saves is read from the already open main form through
    /// frm rather than from this instance.
    /// </summary>
    class CR_insert:MainForm
    {

            /// <summary>
            /// Looked up by name in Application.OpenForms when CR_insert is constructed. If no form
            /// named MainForm is open then, the cast yields null and Cr_insert throws on its first
            /// field read.
            /// </summary>
            MainForm frm = ((MainForm)Application.OpenForms["MainForm"]);

            /// <summary>
            /// Returns nothing: its results are the inserted rows and the id left in Class1.bill_id
            /// for later printing. Any exception escapes to the caller.
            /// </summary>
            public void Cr_insert()
            {
                //Creating connection which reads local database connections
                using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {

                    con.Close();
                    con.Open();
                    // The header insert, the product lookups and the item inserts all run on con
                    // after this point, so they belong to this transaction until Commit.
                    SQLiteTransaction tx = con.BeginTransaction();

                    //Taking system time
                    string time = DateTime.Now.ToString("hh:mm tt");
                    // Both values are taken once, so the header carries a single timestamp: the
                    // date as, for example, "2024-03-05" and the time in 12-hour form such as
                    // "03:45 PM".
                    string date = DateTime.Now.ToString("yyyy-MM-dd");

                    //query for inserting into product_billdetail
                    string prodbill = @"insert into product_billdetail(bno,bill_no,bill_date,bill_time,in_no,invoice_no,invoice_date,invoice_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_amount,advance_amount,balance_amount,paid_amt,total_paid_amount,mop,final_mop,cust_name,cust_phone,cust_gst,cust_address,album_no,shape,remarks,ord_taken_by,disc_given_by,disc_given_to,delivery_date,delivery_time,delivery_day,msg,ord_remarks,user_id,branch,status,re_print,sync_status,stlmnt_status)values(@bno,@bill_no,@bill_date,@bill_time,@in_no,@invoice_no,@invoice_date,@invoice_time,@total_basic_price,@disc_total_amt,@basic_aft_disc,@tax_aft_disc,@total_amount,@advance_amount,@balance_amount,@paid_amt,@total_paid_amount,@mop,@final_mop,@cust_name,@cust_phone,@cust_gst,@cust_address,@album_no,@shape,@remarks,@ord_taken_by,@disc_given_by,@disc_given_to,@delivery_date,@delivery_time,@delivery_day,@msg,@ord_remarks,@user_id,@branch,@status,@re_print,@sync_status,@stlmnt_status)";
                    //Creating command object and assigning values to variables which are @
                    using (SQLiteCommand cmd2 = new SQLiteCommand(prodbill, con))
                    {
                        cmd2.Parameters.Add(new SQLiteParameter("@bno", frm.label69.Text.ToString()));//here bno is not auto incremented so bno selected from form
                        cmd2.Parameters.Add(new SQLiteParameter("@bill_no", frm.textBox3.Text.ToString()));//here bill_no is selected from form because while printing bill, bill_no is sent for print so we have to take from form
                        cmd2.Parameters.Add(new SQLiteParameter("@bill_date", date));
                        cmd2.Parameters.Add(new SQLiteParameter("@bill_time", time));
                        // The four invoice columns are written as the string "0" rather than NULL.
                        cmd2.Parameters.Add(new SQLiteParameter("@in_no", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@invoice_no", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@invoice_date", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@invoice_time", "0"));
                        // The totals are copied as the form's display text without parsing, so the
                        // stored values keep whatever formatting the controls show.
                        cmd2.Parameters.Add(new SQLiteParameter("@total_basic_price", frm.cr_TotalBasic.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@disc_total_amt", frm.cr_totalDisc.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@basic_aft_disc", frm.cr_totalTaxable.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@tax_aft_disc", frm.cr_totalTax.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@total_amount", frm.cr_grandTot.Text.ToString()));
                        // Advance, balance and paid are the string "0", while total_paid_amount
                        // below takes the same grand total as total_amount.
                        cmd2.Parameters.Add(new SQLiteParameter("@advance_amount", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@balance_amount", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@paid_amt", "0"));
                        cmd2.Parameters.Add(new SQLiteParameter("@total_paid_amount", frm.cr_grandTot.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@mop", "CREDIT"));
                        cmd2.Parameters.Add(new SQLiteParameter("@final_mop", "CREDIT"));
                        cmd2.Parameters.Add(new SQLiteParameter("@cust_name", frm.cr_custName.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@cust_phone", frm.cr_custMbl.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@cust_gst", frm.cr_custGST.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@cust_address", frm.textBox10.Text.ToString()));

                        //Checking condition for null values inside the database album no comes as hyphen(-)
                        if (frm.cr_album.Text == "-" || frm.cr_album.Text == "")
                        {
                            // This constructor sets only the name and type and leaves Value null,
                            // so the column receives NULL. Both "-" and an empty box take this
                            // path.
                            cmd2.Parameters.Add(new SQLiteParameter("@album_no", DbType.AnsiString));

                        }
                        else
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@album_no", frm.cr_album.Text.ToString()));
                        }

                        if (frm.cr_shape.Text == "-" || frm.cr_shape.Text == "")
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@shape", DbType.AnsiString));
                        }
                        else
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@shape", frm.cr_shape.Text.ToString()));
                        }

                        //THERE ARE TWO TYPES OF REMARKS BOTH WERE SELECTED FROM FORM
                        //1.The remarks in the right side of the form are used for printing
                        if (frm.cr_remarks.Text == "-" || frm.cr_remarks.Text == "")
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@remarks",DbType.AnsiString));
                        }
                        else
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@remarks", frm.cr_remarks.Text.ToString()));
                        }
                        cmd2.Parameters.Add(new SQLiteParameter("@ord_taken_by", frm.cr_OrdTakenBy.Text.ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@disc_given_by", frm.textBox2.Text));//EMPLOYEE ID
                        cmd2.Parameters.Add(new SQLiteParameter("@disc_given_to", frm.cr_custName.Text.ToString()));//CUSTOMER NAME

                        //DELIVERY DETAILS
                        cmd2.Parameters.Add(new SQLiteParameter("@delivery_date", frm.cr_deliveryDate.Value.ToString("yyyy-MM-dd")));
                        // Stored as the control's text, while the date comes from the picker's
                        // Value in yyyy-MM-dd form.
                        cmd2.Parameters.Add(new SQLiteParameter("@delivery_time", frm.cr_deliveryTime.Text.ToString()));
                        // DayOfWeek.ToString gives the enum name, such as "Friday", whatever the
                        // current culture.
                        cmd2.Parameters.Add(new SQLiteParameter("@delivery_day", frm.cr_deliveryDate.Value.DayOfWeek.ToString()));//DELIVERY DAY

                        //2.The remarks in the bottom down which goes to product_billdetail database for sir's reference
                        if (frm.cr_message.Text == "-" || frm.cr_message.Text == "")
                        {
                            // Unlike album, shape and remarks, an empty or "-" message is saved as
                            // the string "0", not NULL.
                            cmd2.Parameters.Add(new SQLiteParameter("@msg", "0"));
                        }
                        else
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@msg", frm.cr_message.Text.ToString()));
                        }
                        // Same test and same source as @remarks above, so remarks and ord_remarks
                        // always hold identical values.
                        if (frm.cr_remarks.Text == "-" || frm.cr_remarks.Text == "")
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@ord_remarks", DbType.AnsiString));
                        }
                        else
                        {
                            cmd2.Parameters.Add(new SQLiteParameter("@ord_remarks", frm.cr_remarks.Text.ToString()));
                        }
                        // Class1.userid is shared static state, so it must already be set, usually
                        // at login, before this runs.
                        cmd2.Parameters.Add(new SQLiteParameter("@user_id", Class1.userid));
                        cmd2.Parameters.Add(new SQLiteParameter("@branch", frm.textBox9.Text));// Branch code
                        cmd2.Parameters.Add(new SQLiteParameter("@status", "pending"));
                        // re_print is bound as the integer 1, while the three statuses that follow
                        // are text.
                        cmd2.Parameters.Add(new SQLiteParameter("@re_print", 1));
                        cmd2.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));
                        cmd2.Parameters.Add(new SQLiteParameter("@stlmnt_status", "pending"));

                        //Executing command
                        cmd2.ExecuteNonQuery();
                        //Fetching bill id
                        cmd2.CommandText = "select last_insert_rowid()";
                        // last_insert_rowid returns the id of the row this connection just
                        // inserted as a 64-bit integer. It is read on the same connection, right
                        // after the insert, so it refers to this header.
                        Int64 LastRowID64 = (Int64)cmd2.ExecuteScalar();
                        int LastRowID = (int)LastRowID64;
                        // The item loop below binds this value as each row's bill_id, so this
                        // assignment must happen before the loop.
                        Class1.bill_id = LastRowID;//using bill_id in database in global variable to access in printing
                    }
                    //query for inserting into billed_product
                    string prodquery = @"insert into billed_product(product_name,uom,quantity,pc_qty,basic_rate,basic_price,price,disc_per,disc_amount,item_taxable_amt,tax_percentage,sgst_tax,cgst_tax,item_tax_amt,sgst_base_tax_amt,sgst_tax_amount,cgst_base_tax_amt,cgst_tax_amount,total_price,bill_status,pr_id,cat_name,bill_id,edit_status,disc_type,sd_status,hsn_code,product_no)values(@product_name,@uom,@quantity,@pc_qty,@basic_rate,@basic_price,@price,@disc_per,@disc_amount,@item_taxable_amt,@tax_percentage,@sgst_tax,@cgst_tax,@item_tax_amt,@sgst_base_tax_amt,@sgst_tax_amount,@cgst_base_tax_amt,@cgst_tax_amount,@total_price,@bill_status,@pr_id,@cat_name,@bill_id,@edit_status,@disc_type,@sd_status,@hsn_code,@product_no)";
                    //Creating command object and assigning values to variables which are @
                    using (SQLiteCommand cmd2 = new SQLiteCommand(prodquery, con))
                    {


                        // Each grid row gets one product lookup and one insert. An empty grid
                        // commits the header alone.
                        for (int i = 0; i < frm.dataGridView2.Rows.Count; i++)
                        {
                            // These locals are declared inside the loop, so every row starts from
                            // zero and no amounts carry over between products.
                            double disc=0;
                            double Base = 0;
                            double IGST = 0;
                            double SGSTper = 0;
                            double CGSTper = 0;
                            double totalSGST = 0;
                            double totalCGST = 0;
                            double total=0;
                            double SGSTbase = 0;
                            double CGSTbase = 0;
                            double productlevelDiscount = 0;
                            double totalTaxable = 0;
                            double discAmt =0;
                            double priceAftDisc = 0;
                            double taxAftDisc = 0;

                            //select the basic value of a product and tax percentage
                            SQLiteCommand check = new SQLiteCommand("select discount_perc,basic_rate,basic_tax_percent from product where pr_id=@pr_id", con);
                            // pr_id comes from grid column dataGridViewTextBoxColumn1. The same
                            // cell is bound again as the item's pr_id further down.
                            check.Parameters.Add(new SQLiteParameter("@pr_id", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn1"].Value.ToString()));
                            check.ExecuteNonQuery();
                            SQLiteDataAdapter data = new SQLiteDataAdapter(check);
                            DataTable result = new DataTable();
                            // The adapter runs the select and fills result. Column 0 is
                            // discount_perc, 1 is basic_rate and 2 is basic_tax_percent, in the
                            // order the select lists them.
                            data.Fill(result);
                            // Rows[0] requires pr_id to exist in the product table. If it does
                            // not, this throws and the uncommitted bill row is rolled back.
                            Base = Convert.ToDouble(result.Rows[0][1]);

                            if (result.Rows[0][2].ToString() == "0")
                            {
                                IGST = 0;
                            }

                            else
                            {
                                IGST = Convert.ToDouble(result.Rows[0][2]);
                            }

                            // Discount priority is custom, then category, then flat. Custom and
                            // category apply only when the product's own discount_perc is not "0",
                            // while flat applies to every product. The percent is parsed as a
                            // double, so fractional discounts such as "7.5" are accepted.
                            if (frm.cr_ComboCustom.Text != "" && frm.cr_custom.Checked && result.Rows[0][0].ToString() != "0")
                            {
                                disc = Convert.ToDouble(frm.cr_ComboCustom.Text); //DISC FROM FORM

                            }
                            else if (frm.cr_cat.Checked && result.Rows[0][0].ToString() != "0")
                            {
                                // Category discount uses the product's own discount_perc from the
                                // lookup. For example, "10" gives disc 10.
                                disc = Convert.ToDouble(result.Rows[0][0].ToString()); // DISC FROM DB
                            }
                            else if (frm.cr_comboFlat.Text != "" && frm.cr_flat.Checked)
                            {
                                disc = Convert.ToDouble(frm.cr_comboFlat.Text);
                            }
                            else
                            {
                                disc = 0;
                            }


                           
                            // These per-unit figures ignore quantity. With Base 200, disc 10 and
                            // IGST 18, the discount is 20 and the taxable amount is 180.
                            productlevelDiscount = Math.Round((Base * disc / 100), 2);

                            totalTaxable = Math.Round(Base - productlevelDiscount, 2);

                            // Continuing the example, the tax is 180 * 18 / 100 = 32.4, and
                            // basicAftDisc is 212.4, the per-unit price after discount including
                            // tax.
                            double totalTaxamt = Math.Round(totalTaxable * IGST / 100, 2);

                            double basicAftDisc = Math.Round(totalTaxable + totalTaxamt,2);


                            // GST is split equally into state and central halves, so 18 becomes 9
                            // and 9. The base amounts use the undiscounted Base for one unit: 200
                            // * 9 / 100 = 18 each.
                            SGSTper = IGST / 2;
                            CGSTper = IGST / 2;
                            CGSTbase = Math.Round((Base * CGSTper / 100), 2);
                            SGSTbase = Math.Round((Base * SGSTper / 100), 2);






                            // Multiplies by the grid quantity and rounds to a whole number,
                            // because Math.Round has no digits argument and uses
                            // round-half-to-even. With Base 200, quantity 3 and disc 10, discAmt
                            // is 60. A fractional result such as 2.5 becomes 2.
                            discAmt = Math.Round((Base * Convert.ToDouble(frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn5"].Value) * disc / 100));
                            // Continuing the example, priceAftDisc is 600 - 60 = 540. SGST and
                            // CGST are 540 * 9 / 100 = 48.6 each, taxAftDisc is 97.2, and total is
                            // 637.2.
                            priceAftDisc = Math.Round((Base *  Convert.ToDouble(frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn5"].Value) - discAmt),2);
                            totalSGST = Math.Round((priceAftDisc * SGSTper / 100), 2);
                            totalCGST = Math.Round((priceAftDisc * CGSTper / 100),2);
                            taxAftDisc = Math.Round((totalSGST + totalCGST),2);
                          total =Math.Round( priceAftDisc + taxAftDisc,2);             





                            // Parameters are added fresh for each row and removed by
                            // Parameters.Clear at the end of the loop, so the one command can be
                            // reused for every item.
                            cmd2.Parameters.Add(new SQLiteParameter("@product_name", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn2"].Value));
                            cmd2.Parameters.Add(new SQLiteParameter("@uom", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn3"].Value));
                            cmd2.Parameters.Add(new SQLiteParameter("@quantity", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn5"].Value));
                            // pc_qty is always 1, whatever the quantity.
                            cmd2.Parameters.Add(new SQLiteParameter("@pc_qty", 1));
                            cmd2.Parameters.Add(new SQLiteParameter("@basic_rate", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn4"].Value));


                            // The computed per-unit basicAftDisc is used when custom or category
                            // is checked, even if disc came out 0. In that case it equals Base
                            // plus its tax, for example 200 + 36 = 236. Flat needs a nonzero disc.
                            // Otherwise the grid's dataGridViewTextBoxColumn9 value is kept.
                            if (frm.cr_custom.Checked || frm.cr_cat.Checked  || (frm.cr_flat.Checked && disc != 0))
                            {

                                cmd2.Parameters.Add(new SQLiteParameter("@basic_price", basicAftDisc));

                            }
                            else
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@basic_price", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn9"].Value));

                            }


                            // price and tax_percentage come straight from the grid, while sgst_tax
                            // and cgst_tax come from the product table's tax percent. The two
                            // sources can differ if the grid disagrees with the table.
                            cmd2.Parameters.Add(new SQLiteParameter("@price", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn6"].Value));
                            cmd2.Parameters.Add(new SQLiteParameter("@disc_per", disc));
                            cmd2.Parameters.Add(new SQLiteParameter("@disc_amount", discAmt));
                            cmd2.Parameters.Add(new SQLiteParameter("@item_taxable_amt", priceAftDisc));//BSR
                            cmd2.Parameters.Add(new SQLiteParameter("@tax_percentage", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn7"].Value));
                            cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax", SGSTper));
                            cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax", CGSTper));

                            // Unlike basic_price, any checked discount box selects the computed
                            // tax, even a flat box with disc 0. Otherwise the grid's
                            // dataGridViewTextBoxColumn8 is used.
                            if (frm.cr_custom.Checked || frm.cr_cat.Checked || frm.cr_flat.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@item_tax_amt", taxAftDisc));
                            }
                            else
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@item_tax_amt", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn8"].Value));

                            }


                            // Both branches here and in the CGST block below bind the same
                            // computed values. These four columns therefore always come from this
                            // method's arithmetic, never from the grid.
                            if (frm.cr_custom.Checked || frm.cr_cat.Checked ||frm.cr_flat.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", SGSTbase));
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", totalSGST));

                            }
                            else
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", SGSTbase));
                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", totalSGST));
                            }
                            if (frm.cr_custom.Checked || frm.cr_cat.Checked || frm.cr_flat.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", CGSTbase));
                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", totalCGST));


                            }
                            else
                            {

                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", CGSTbase));
                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", totalCGST));

                            }
                            // The computed total is used when any discount box is checked.
                            // Otherwise dataGridViewTextBoxColumn10 from the grid is stored.
                            if (frm.cr_custom.Checked || frm.cr_cat.Checked ||frm.cr_flat.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@total_price", total));

                            }
                            else
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@total_price", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn10"].Value));

                            }
                            cmd2.Parameters.Add(new SQLiteParameter("@bill_status", "pending"));
                            cmd2.Parameters.Add(new SQLiteParameter("@pr_id", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn1"].Value));
                            cmd2.Parameters.Add(new SQLiteParameter("@cat_name", frm.dataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn22"].Value));
                            // Links the item to the header row inserted above through the id
                            // captured after that insert.
                            cmd2.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            cmd2.Parameters.Add(new SQLiteParameter("@edit_status", "0"));
                            // use the discountType to  which discount type is applied for the product and put it in the @discounttype
                            if (frm.cr_custom.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_type", "CUSTOM"));
                            }
                            else if (frm.cr_cat.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_type", "CAT"));
                            }
                            else if (frm.cr_flat.Checked)
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_type", "FLAT"));
                            }
                            else
                            {
                                cmd2.Parameters.Add(new SQLiteParameter("@disc_type", "0"));
                            }
                            cmd2.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                            // hsn_code and product_no come from grid columns "Column15" and
                            // "cr_product_no". The grid must have columns with exactly these
                            // names, or the Cells lookup throws.
                            cmd2.Parameters.Add(new SQLiteParameter("@hsn_code", frm.dataGridView2.Rows[i].Cells["Column15"].Value));
                            cmd2.Parameters.Add(new SQLiteParameter("@product_no", frm.dataGridView2.Rows[i].Cells["cr_product_no"].Value));
                            cmd2.ExecuteNonQuery();
                            // Without Clear, the next row would add a second set of parameters
                            // with the same names to the reused command.
                            cmd2.Parameters.Clear();
                        }
                    }
                    // Reached only if every item row was written, so the header and all its items
                    // are saved together.
                    tx.Commit();
                    con.Close();
                }
            }
        }
    }
