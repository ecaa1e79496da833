/*
 * Fills the drop-down lists of the main form that is already open, using data from the local
 * SQLite database, and checks one stored bill for inconsistent figures. Every loader opens its own
 * connection from the "localdatabase" connection string and runs one SELECT. It then copies the
 * first column of each result row into one combo box on the form found through
 * Application.OpenForms. The product loaders read the chosen category id from a text box on that
 * form, so that box must be filled before they run. error_check reads Class1.bill_id and reports
 * problems only by setting Class1.IsError to 1. GroupAmountOfType is a standalone sum over a table
 * that is already loaded.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Advance_Credit_Order.functions
{
    /// <summary>
    /// Although it derives from MainForm, its loaders never fill this instance's own controls;
    /// every write goes through frm to the form that is already open.
    /// </summary>
    class Basic_Functions: MainForm
    {
        /// <summary>
        /// Looked up by form name when the instance is created; if no form named "MainForm" is open
        /// then, frm stays null and each loader fails at its first use of frm.
        /// </summary>
        MainForm frm = (MainForm)
             Application.OpenForms["MainForm"];
        /// <summary>
        /// Lists each category name once, A to Z, that has at least one product joined to it with
        /// social_order '0'; DISTINCT collapses the extra row the join yields for every further
        /// product in the same category.
        /// </summary>
        public void ADcatload()
        {

            try
            {
                // If the "localdatabase" entry is missing, ConnectionStrings returns null and
                // reading ConnectionString throws here, which the catch below absorbs.
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select DISTINCT(pr_cat_name) from product_category pc,product p where pc.pr_cat_id=p.pr_cat_id and P.social_order ='0' and status='Active' order by pr_cat_name ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        // Cleared only after Fill has succeeded, so a failed query leaves the
                        // previous items in place rather than an empty list.
                        frm.Category.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Each cell is turned into text with ToString, so a NULL category name
                            // becomes an empty entry.
                            frm.Category.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null frm, ends here with no message shown or logged, so
                // callers see only an unchanged list.
                ex.ToString();
            }

        }
        /// <summary>
        /// Fills the Product list with the active products of one category, A to Z by name, leaving
        /// out products whose social_order is '1'.
        /// </summary>
        public  void ADprload()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    string pr_cat_name = "select product_name,pr_id from product where pr_cat_id=@pr_cat_id and social_order!='1' and product_status='Active' order by product_name ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        // The category id is the current text of frm.textBox15, for example "3",
                        // so the form must put the id there before this runs; a stale value lists
                        // another category's products.
                        cmd_pr_cat_name.Parameters.AddWithValue("@pr_cat_id", frm.textBox15.Text);
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.Product.Items.Clear();

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            frm.Product.Items.Add(dt.Rows[i][0].ToString());
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Collects each distinct customer name from non-credit bills, skipping bills numbered '0'
        /// and names that are empty or '0'; with no ORDER BY, the list order is whatever SQLite
        /// returns.
        /// </summary>
        public void ADcust_load()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();


                    string pr_cat_name = "select DISTINCT(cust_name) from product_billdetail where final_mop!='CREDIT' and  bill_no!='0' and cust_name!='' and cust_name!='0'";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.cust_name.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cust_name.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same filter as ADcust_load but over phone numbers; names and phones are separate
        /// distinct sets, so position i in one list has no link to position i in the other.
        /// </summary>
        public void AD_C_PhoneNum_load()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    string pr_cat_name = "select DISTINCT(cust_phone) from product_billdetail where final_mop!='CREDIT' and  bill_no!='0' and (cust_phone!='' AND cust_phone!='0')";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.cust_phone.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cust_phone.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Lists every name in credit_customer with no DISTINCT, filter or ordering, so a name
        /// stored twice appears twice and empty names are kept.
        /// </summary>
        public void CRcust_load()
        {

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select cust_name from credit_customer";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.cr_custName.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cr_custName.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Reads phone_number in a separate unordered query, so position i here is not guaranteed
        /// to match position i in cr_custName.
        /// </summary>
        public void CR_C_PhoneNum_load()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    string pr_cat_name = "select phone_number from credit_customer";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.cr_custMbl.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cr_custMbl.Items.Add(dt.Rows[i][0].ToString());
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same category query as ADcatload, but it fills cr_category instead of Category.
        /// </summary>
        public void CRcatload()
        {

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select DISTINCT(pr_cat_name) from product_category pc,product p where pc.pr_cat_id=p.pr_cat_id and P.social_order ='0' and status='Active' order by pr_cat_name ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.cr_category.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cr_category.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Lists product names for the category id held in frm.textBox41, with the same filter as
        /// ADprload, into cr_product.
        /// </summary>
        public void CRprload()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    string pr_cat_name = "select product_name from product where pr_cat_id=@pr_cat_id and social_order!='1' and product_status='Active' order by product_name ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.Parameters.AddWithValue("@pr_cat_id", frm.textBox41.Text);
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.cr_product.Items.Clear();

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            frm.cr_product.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Appends active Flat_discount entries; unlike the loaders above it does not clear
        /// flat_combo first, so each further call adds the whole set again.
        /// </summary>
        public void flat_discload()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    // If master_details values are stored as text, DESC sorts them as strings, so
                    // "5" comes before "10".
                    string pr_cat_name = "select master_details from masters_creation where masters_status ='Flat_discount' and status='Active'  ORDER by master_details DESC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.flat_combo.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Appends active Cat_discount entries in masterId order; cust_combo is not cleared first,
        /// so repeated calls add the entries again.
        /// </summary>
        public void custom_discload()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select master_details from masters_creation where masters_status ='Cat_discount' and status='Active'  ORDER BY masterId ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cust_combo.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same Flat_discount query as flat_discload, appended to cr_comboFlat without clearing it
        /// first.
        /// </summary>
        public void cr_flat_discload()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select master_details from masters_creation where masters_status ='Flat_discount' and status='Active'  ORDER by master_details DESC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cr_comboFlat.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same Cat_discount query as custom_discload, appended to cr_ComboCustom without clearing
        /// it first.
        /// </summary>
        public void cr_custom_discload()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select master_details from masters_creation where masters_status = 'Cat_discount' and status='Active' ORDER BY masterId ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.cr_ComboCustom.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Has no try/catch, so unlike the other loaders, a database error or a null frm reaches
        /// the caller; afterwards catCombo is empty and Combo holds one entry per combination row.
        /// </summary>
        public void Combo_catload()
        {

            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();

                frm.catCombo.Items.Clear();
                string query = "select combination,comb_id from combination ";
                var cmd = new SQLiteCommand(query, conn);
                frm.Combo.Items.Clear();
                // The reader streams rows one at a time; GetString(0) takes the combination column
                // of each row, and duplicate combinations are not removed.
                using (SQLiteDataReader rs = cmd.ExecuteReader())
                {

                    while (rs. Read())
                    {
                        var title = rs. GetString(0);
                        frm.Combo.Items.Add(title);
                    }
                }

                conn.Close();

            }

        }
        /// <summary>
        /// Lists products of the category id held in frm.textBox92, with the same filter as
        /// ADprload, into pr_Combo, which is cleared first.
        /// </summary>
        public void COMBO_prload()
        {
            try
            {

                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    string pr_cat_name = "select product_name from product where pr_cat_id=@pr_cat_id and social_order!='1' and product_status='Active' order by product_name ASC";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.Parameters.AddWithValue("@pr_cat_id", frm.textBox92.Text);
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.pr_Combo.Items.Clear();

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            frm.pr_Combo.Items.Add(dt.Rows[i][0].ToString());
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same distinct non-credit customer names as ADcust_load, loaded into c_cust_name.
        /// </summary>
        public void Combo_cust_load()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    string pr_cat_name = "select DISTINCT(cust_name) from product_billdetail where final_mop!='CREDIT' and  bill_no!='0' and cust_name!='' and cust_name!='0'";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.c_cust_name.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.c_cust_name.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same distinct non-credit phone numbers as AD_C_PhoneNum_load, loaded into c_cust_mbl.
        /// </summary>
        public void comboCust_PhoneNum_load()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    string pr_cat_name = "select DISTINCT(cust_phone) from product_billdetail where final_mop!='CREDIT' and  bill_no!='0' and (cust_phone!='' AND cust_phone!='0')";
                    using (SQLiteCommand cmd_pr_cat_name = new SQLiteCommand(pr_cat_name, conn))
                    {
                        cmd_pr_cat_name.ExecuteNonQuery();

                        DataTable dt = new DataTable();

                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd_pr_cat_name);
                        sda.Fill(dt);

                        frm.c_cust_mbl.Items.Clear();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            frm.c_cust_mbl.Items.Add(dt.Rows[i][0].ToString());
                        }
                    }
                    conn.Close();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sets Class1.IsError to 1 when the bill in Class1.bill_id has an item whose name is all
        /// digits or whose totals disagree by more than 1. It never sets IsError back to 0, so
        /// callers must reset it before calling. Unlike the loaders it has no try/catch, so
        /// database or conversion errors reach the caller.
        /// </summary>
        public void error_check()
        {

            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                SQLiteCommand cmd1 = conn.CreateCommand();
                cmd1.CommandType = CommandType.Text;
                // bill_id is written into both conditions as text and the two tables are joined by
                // no other condition, so each billed item yields one row only while
                // product_billdetail holds a single row for that bill; items with cat_name '0' are
                // left out.
                cmd1.CommandText = "select item_taxable_amt, item_tax_amt, total_price, product_name, bill_no from billed_product, product_billdetail where product_billdetail.bill_id = " + Class1.bill_id + " and billed_product.bill_id = " + Class1.bill_id + " and billed_product.cat_name!= '0'";
                cmd1.ExecuteNonQuery();

                DataTable dt = new DataTable();

                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd1);
                sda.Fill(dt);

                double taxable_amt = 0;
                double tax_amt = 0;
                double total_amt = 0;
                double calc = 0;

                // Empty when the bill has no items. bill_no is read but never
                // used afterward.
                string bill_no = dt.Rows.Count > 0 ? dt.Rows[0][4].ToString() : "";
                // With no items all three sums stay 0 and neither check below can flag the bill.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    taxable_amt = taxable_amt + Convert.ToDouble(dt.Rows[i][0]);
                    tax_amt = tax_amt + Convert.ToDouble(dt.Rows[i][1]);
                    total_amt = total_amt + Convert.ToDouble(dt.Rows[i][2]);

                }
                foreach (DataRow row in dt.Rows)
                {
                    var str = row[3].ToString();
                    // All returns true for an empty string, so a blank product name counts as all
                    // digits too; char.IsNumber also accepts numeric characters beyond 0-9, such
                    // as fraction signs.
                    bool containsAll = str.All(char.IsNumber);
                    if (containsAll == true)
                    {
                        Class1.IsError = 1;
                    }

                }

                // Example: taxable 100 and 50, tax 18 and 9, totals 118 and 59 give 177 - 27 - 150
                // = 0, so nothing is flagged; a total of 180 gives 3 and flags the bill. Only an
                // excess over 1 counts, so a negative result never flags.
                calc = total_amt - tax_amt - taxable_amt;
                if (calc > 1)
                {
                    Class1.IsError = 1;
                }


                conn.Close();
            }

        }

        /// <summary>The amounts of one payment group (column 3) whose payment type (column 2) is <paramref name="type"/>, added up.</summary>
        internal static double GroupAmountOfType(DataTable group, string type)
        {
            // An empty table, or one with no row of the given type, returns 0.
            double sum = 0;
            foreach (DataRow r in group.Rows)
            {
                // Exact, case-sensitive string match, so "Cash" does not match "CASH"; a NULL type
                // cell becomes "" and matches only an empty type.
                if (r[2].ToString() == type)
                {
                    sum += Convert.ToDouble(r[3]);
                }
            }
            return sum;
        }
    }
}
