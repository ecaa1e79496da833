/*
 * Signs the sample cashier in on a fresh local database and drives the billing screen the way a
 * cashier would: category and product buttons, cart cell clicks, the on-screen keypad, the
 * discount and payment panels, and the print button. Controls are found by name, and protected
 * handlers such as OnMouseUp and OnCellContentClick are raised through reflection where a button
 * or cell offers no public click. After each action the tests read the screen's labels and the
 * cart, and after a print the saved rows, the receipt or the SMS log. Public int fields of the
 * program's shared Class1 are zeroed before each sign-in and after each test, because they outlive
 * any one form. A test can pass settings rows to Till so they exist before sign-in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PointOfSales;
using Xunit;

namespace PosTests
{
    /// <summary>
    /// Billing on Form1 as a cashier does it: sign in through LoginForm on the sample outlet (the head office
    /// stand-in), then the buttons of the billing screen, found by name and clicked.
    /// </summary>
    public class BillingTests : IDisposable
    {
        /// <summary>The program's shared flags (Class1) as at its start, before and after each test.</summary>
        static void FreshStart()
        {
            // GetFields returns public fields only; each int field is set to 0, with a null target
            // since the fields are static.
            foreach (var flag in typeof(Form1).Assembly.GetType("PointOfSales.Class1").GetFields().Where(f => f.FieldType == typeof(int)))
                flag.SetValue(null, 0);
        }

        /// <summary>
        /// xUnit disposes the test class instance after each test, so flags a test changed do not
        /// carry over into the next.
        /// </summary>
        public void Dispose() => FreshStart();

        /// <summary>
        /// Signs ravi in (the sample ships the category row on); <paramref name="local"/> is SQL run on the fresh local database
        /// first (extra settings).
        /// </summary>
        static Form1 Till(params string[] local)
        {
            // The till runs in the Indian culture (dates dd-MM-yyyy).
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-IN");
            // Cleared before the sign-in reads or sets them.
            FreshStart();
            // The extra SQL runs on the fresh database before the login form loads, so those
            // settings apply from sign-in on.
            LoginForm login = SignInTests.OpenSignIn(local);
            Ui.Answer(() => SignInTests.SignIn(login, "ravi", "ravi123"));
            // Last takes the most recently opened Form1 if the list still holds earlier ones.
            var till = Application.OpenForms.OfType<Form1>().Last();
            // Lets queued window messages run, so the screen has finished loading before the test
            // reads it.
            Application.DoEvents();
            return till;
        }

        /// <summary>
        /// First throws when no control has the name, which fails the test at the step that asked
        /// for it.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).First();

        /// <summary>Product buttons of a picked category and social categories answer MouseUp, not Click.</summary>
        static void Tap(Control button) => Ui.Answer(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));

        /// <summary>A field of the program's internal Class1 (shared state).</summary>
        static object Shared(string field) => typeof(Form1).Assembly.GetType("PointOfSales.Class1").GetField(field).GetValue(null);

        /// <summary>
        /// Looks only at buttons on the product panel whose text equals the name; products of other
        /// categories are not there until their category is picked.
        /// </summary>
        static Button Product(Form1 till, string name) => till.panel11.Controls.OfType<Button>().First(b => b.Text == name);

        /// <summary>A click on a cart cell: the +1 (0), price (2), quantity (3), remove (5) and -1 (6) columns.</summary>
        static void Cell(Form1 till, int row, int column)
        {
            // The current cell is set first, so a handler that reads it sees the clicked cell; the
            // click itself is raised through the protected OnCellContentClick.
            till.Cartdataview.CurrentCell = till.Cartdataview.Rows[row].Cells[column];
            Ui.Answer(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(till.Cartdataview, new object[] { new DataGridViewCellEventArgs(column, row) }));
        }

        /// <summary>
        /// Trim allows for padding around the category names on their buttons.
        /// </summary>
        static Button Category(Form1 till, string name) => till.catdisplay.Controls.OfType<Button>().First(b => b.Text.Trim() == name);

        /// <summary>A product or category button: the ones a picked category or the social mode builds answer MouseUp, the others Click.</summary>
        static void Press(Button button) { Ui.Answer(button.PerformClick); Tap(button); }

        /// <summary>
        /// Finds the radio button named after the mode, e.g. CASH or MULTI, and clicks it.
        /// </summary>
        static void Pay(Form1 till, string mode) => Ui.Answer(() => till.Controls.Find(mode, true).OfType<RadioButton>().First().PerformClick());

        static void Keypad(Form1 till, string keys)
        {
            // Maps each keypad character to its button; '<' is the delete key, so "12<5" enters
            // 15. Any other character throws KeyNotFoundException.
            var names = new Dictionary<char, string> { ['1'] = "button21", ['2'] = "button22", ['3'] = "button27", ['4'] = "button28", ['5'] = "button29",
                ['6'] = "button30", ['7'] = "button31", ['8'] = "button32", ['9'] = "button33", ['0'] = "button34", ['.'] = "button35", ['<'] = "button36" };
            foreach (char k in keys) Ui.Click(till, names[k]);
        }

        static string Text(Form1 till, string name) => Find<Control>(till, name).Text;

        /// <summary>
        /// Convert.ToString turns a null or DBNull result into an empty string.
        /// </summary>
        static string Row(string sql) => Convert.ToString(TestDb.Scalar(sql));

        /// <summary>
        /// Seven values in table order: id, name, access, type, the name again, Active and the
        /// branch.
        /// </summary>
        static string Setting(int id, string name, string access, string type = "General") =>
            "insert into application_setting values(" + id + ",'" + name + "','" + access + "','" + type + "','" + name + "','Active','Jayanagar')";

        [Fact]
        public void Cart_takes_products_of_a_category_and_changes_them_by_plus_minus_keypad_remove_search_and_refresh()
        {
            var till = Till();
            try
            {
                // The BISCUITS category fills the product panel with its two products, in this
                // order.
                Press(Category(till, "BISCUITS"));
                Assert.Equal(new[] { "MARIE BISCUIT", "MARIE BISCUIT FREE" }, till.panel11.Controls.Cast<Control>().Select(c => c.Text));
                // Two presses of one product add up on one line: quantity 2 at 42 makes 84.
                Press(Product(till, "MARIE BISCUIT"));
                Press(Product(till, "MARIE BISCUIT"));
                Assert.Equal("2", Convert.ToString(till.Cartdataview.Rows[0].Cells["quantity"].Value));
                Assert.Equal("84", Text(till, "sumtaotatal"));
                // Column 0 adds one (126) and column 6 takes one away (84).
                Cell(till, 0, 0);
                Assert.Equal("126", Text(till, "sumtaotatal"));
                Cell(till, 0, 6);
                Assert.Equal("84", Text(till, "sumtaotatal"));
                // Clicking the quantity cell hands the keypad to it; "12<5" shows 15, and accept
                // puts it on the line: 15 x 42 = 630.
                Cell(till, 0, 3);
                Keypad(till, "12<5");
                Assert.Equal("15", Text(till, "item_qty_no"));
                Ui.Click(till, "discount_accept");
                Assert.Equal("15", Convert.ToString(till.Cartdataview.Rows[0].Cells["quantity"].Value));
                Assert.Equal("630", Text(till, "sumtaotatal"));
                // The free pack has no rate: its price is keyed in, and the payment modes wait for it.
                Press(Product(till, "MARIE BISCUIT FREE"));
                Assert.False(Find<Control>(till, "tableLayoutPanel4").Enabled);
                // Column 2 is the price: 30 keyed in gives 630 + 30 = 660.
                Cell(till, 1, 2);
                Keypad(till, "30");
                Ui.Click(till, "discount_accept");
                Assert.Equal("30", Convert.ToString(till.Cartdataview.Rows[1].Cells["Basc"].Value));
                Assert.Equal("660", Text(till, "sumtaotatal"));
                // Column 5 removes the free pack's line and its 30.
                Cell(till, 1, 5);
                Assert.Equal(1, till.Cartdataview.Rows.Count);
                Assert.Equal("630", Text(till, "sumtaotatal"));
                Press(Category(till, "BAKERY"));
                // The search box drops the digit of pl1, and among the BAKERY products only PLUM
                // CAKE matches pl and stays visible.
                Find<Control>(till, "richTextBox1").Text = "pl1";
                Assert.Equal("pl", Text(till, "richTextBox1"));
                Assert.Equal(new[] { "PLUM CAKE" }, till.panel11.Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Text));
                // Refresh empties the cart and sets the total back to 0.
                Ui.Click(till, "refresh_button");
                Assert.Equal(0, till.Cartdataview.Rows.Count);
                Assert.Equal("0", Text(till, "sumtaotatal"));
            }
            finally { till.Close(); }
        }

        [Fact]
        public void A_flat_discount_given_by_and_to_is_saved_with_the_bill_and_a_cancelled_one_restores_the_total()
        {
            var till = Till();
            try
            {
                // PLUM CAKE alone: 400 + 5% tax = 420.
                Press(Product(till, "PLUM CAKE"));
                Assert.Equal("420", Text(till, "sumtaotatal"));
                Ui.Click(till, "button20");
                // The digit in Manager1 is dropped, as the next assert shows.
                Find<Control>(till, "disc_given_by").Text = "Manager1";
                Find<Control>(till, "disc_given_to").Text = "Ravi";
                Assert.Equal("Manager", Text(till, "disc_given_by"));
                var percent = Find<ComboBox>(till, "comboBoxdiscpercent");
                percent.SelectedIndex = percent.Items.IndexOf("10");
                // 10% off 400 leaves 360, and with 5% tax that is 378.
                Ui.Click(till, "disc_acceptbutton");
                Assert.Equal("378", Text(till, "sumtaotatal"));
                // The discount button opens the panel again, now offering to cancel.
                Ui.Click(till, "button20");
                // Cancelling takes the discount off and brings back the 420.
                Ui.Click(till, "discountcancelbutton");
                Assert.Equal("420", Text(till, "sumtaotatal"));
                Ui.Click(till, "button20");
                Find<Control>(till, "disc_given_by").Text = "Manager";
                Find<Control>(till, "disc_given_to").Text = "Ravi";
                percent.SelectedIndex = percent.Items.IndexOf("10");
                Ui.Click(till, "disc_acceptbutton");
                // Cash, then print saves the bill together with who gave the discount and to whom.
                Pay(till, "CASH");
                Ui.Click(till, "print_button");
                // Head and line both carry the discount: 40 off 400, tax 18 on the 360 left, total
                // 378.
                Assert.Equal("400.0|40.0|360.0|18.0|378.0|Manager|Ravi", Row("select total_basic_price||'|'||disc_total_amt||'|'||basic_aft_disc||'|'||tax_aft_disc||'|'||total_amount||'|'||disc_given_by||'|'||disc_given_to from product_billdetail"));
                Assert.Equal("10.0|40.0|378.0", Row("select disc_per||'|'||disc_amount||'|'||total_price from billed_product"));
            }
            finally { till.Close(); }
        }

        [Fact]
        public void Card_multi_and_nc_bills_record_their_payments()
        {
            // With the NC popup setting on, the NC mode asks for the type, the customer and the
            // approver.
            var till = Till(Setting(901, "NC_MODULE_POPUP", "1", "Payment_popup"));
            try
            {
                // First bill: one VEG PUFF, 21, by card.
                Press(Product(till, "VEG PUFF"));
                Pay(till, "CARD");
                Ui.Click(till, "print_button");
                Press(Product(till, "PLUM CAKE"));
                Pay(till, "MULTI");
                // Cash 300 of the 420 leaves 120 and keeps accept disabled; card 120 brings the
                // balance to 0.
                Find<Control>(till, "multi_cash").Text = "300";
                Assert.Equal("120", Text(till, "multi_balance"));
                Assert.False(Find<Control>(till, "multi_accept").Enabled);
                Find<Control>(till, "multi_card").Text = "120";
                Assert.Equal("0", Text(till, "multi_balance"));
                Ui.Click(till, "multi_accept");
                Ui.Click(till, "print_button");
                Press(Product(till, "VEG PUFF"));
                // Third bill: one VEG PUFF as NC, with type, customer and approver filled in
                // before accept.
                Pay(till, "NC");
                Find<Control>(till, "nc_type").Text = "STAFF";
                Find<Control>(till, "nc_cust_name").Text = "Kiran";
                var approver = Find<ComboBox>(till, "nc_approved_by");
                approver.SelectedIndex = approver.Items.IndexOf("MANAGER");
                Ui.Click(till, "nc_accept");
                Ui.Click(till, "print_button");
                Assert.Equal("CARD|21.0;MULTI|420.0;NC|21.0", Row("select group_concat(mop||'|'||total_amount,';') from product_billdetail"));
                // A multi bill writes one payment row per mode, PAYTM included at 0, while a
                // single-mode bill writes one row.
                Assert.Equal("CARD|21.0|1;CASH|300.0|2;CARD|120.0|2;PAYTM|0.0|2;NC|21.0|3", Row("select group_concat(payment_types||'|'||multi_payment||'|'||bill_id,';') from payments_details"));
                Assert.Equal("300.0|120.0|0.0", Row("select multi_cash||'|'||multi_card||'|'||multi_paytm from product_billdetail where mop='MULTI'"));
                // The NC type keyed in is read back from nc_cust_phone.
                Assert.Equal("Kiran|STAFF|MANAGER", Row("select nc_cust_name||'|'||nc_cust_phone||'|'||nc_approved_by from product_billdetail where mop='NC'"));
            }
            finally { till.Close(); }
        }

        /// <summary>The cashier-number pad: 1, 1, ENTER (cashier 11 of the sample masters).</summary>
        static readonly HashSet<Form> Answered = new HashSet<Form>();

        /// <summary>
        /// A form with a TableLayoutPanel directly on it counts as the cashier pad and returns
        /// true; one without returns false. Answered lets the keys be pressed only the first time a
        /// form is seen, and later calls just report it as handled.
        /// </summary>
        static bool Cashier(Form f)
        {
            var pad = f.Controls.OfType<TableLayoutPanel>().FirstOrDefault();
            if (pad == null || !Answered.Add(f)) return pad != null;
            foreach (var key in new[] { "1", "1", "ENTER" }) pad.Controls.OfType<Button>().First(b => b.Text == key).PerformClick();
            return true;
        }

        /// <summary>
        /// Matches the dialog by its title. The first text box takes the name, the second the
        /// phone, and the accept button submits them, once per form.
        /// </summary>
        static bool Customer(Form f)
        {
            if (f.Text != "Customer Details") return false;
            if (!Answered.Add(f)) return true;
            var boxes = f.Controls.OfType<TextBox>().ToList();
            boxes[0].Text = "MEENA";
            boxes[1].Text = "9000000004";
            ((Button)f.AcceptButton).PerformClick();
            return true;
        }

        [Fact]
        public void A_printed_bill_is_numbered_saved_counted_and_printed_with_its_token_slip_cashier_and_customer()
        {
            // Customer is tried first, and Cashier only for forms that are not the customer
            // dialog.
            Ui.Dialogs = f => Customer(f) || Cashier(f);
            // Settings for the top sales display, customer details collection, and cashier number
            // input and display.
            var till = Till(Setting(901, "PRODUCT_DISP_DEFAULT/TOPSALES", "1", "Display"), Setting(902, "CUSTOMER_DETAILS_COLLECTION", "1", "Customer"),
                Setting(903, "SUPPLIER_OR_CASHIER_NO_INPUT", "1", "Cashier"), Setting(904, "SUPPLIER_OR_CASHIER_NO_DISPLAY", "2", "Cashier"));
            try
            {
                // The cashier number keyed on the pad, 11, shows on the screen after sign-in.
                Assert.Equal("11", Text(till, "label37"));
                // The next invoice is the prefix, Shared("fy") and a six-digit count that starts
                // at 000001.
                Assert.Equal("JN" + Shared("fy") + "000001", Text(till, "label34"));
                Press(Category(till, "KITCHEN"));
                Press(Product(till, "MASALA DOSA"));
                Press(Category(till, "BAKERY"));
                Press(Product(till, "VEG PUFF"));
                // Taken before the print, so only receipts written after it are read.
                var since = DateTime.UtcNow;
                string invoice = "JN" + Shared("fy") + "000001";
                // Kept to check that the print replaced these buttons.
                var categories = till.catdisplay.Controls.Cast<Control>().ToList();
                Ui.Click(till, "print_button");
                // The category buttons are built again after the print, and the old ones released.
                Assert.All(categories, c => Assert.True(c.IsDisposed));
                // 63 + 21 = 84; in_no is the count behind the invoice number, and user_id holds
                // the cashier number 11.
                Assert.Equal(invoice + "|1|84.0|CASH|closed|MEENA|9000000004|11", Row("select invoice_no||'|'||in_no||'|'||total_amount||'|'||mop||'|'||status||'|'||cust_name||'|'||cust_phone||'|'||user_id from product_billdetail"));
                Assert.Equal("MASALA DOSA|1.0|63.0;VEG PUFF|1.0|21.0", Row("select group_concat(product_name||'|'||quantity||'|'||total_price,';') from billed_product"));
                Assert.Equal("CASH|84.0", Row("select payment_types||'|'||multi_payment from payments_details"));
                // Each of the two products sold (pr_id 1 and 8) loses one from stock and gains one
                // sale.
                Assert.Equal("99.0|1;-1.0|1", Row("select group_concat(product_stock||'|'||sales_count,';') from product where pr_id in (1,8)"));
                string receipt = Ui.PrintedSince(since, invoice);
                Assert.Contains("MASALA DOSA", receipt);
                Assert.Contains("VEG PUFF", receipt);
                Assert.Contains("Cashier No:", receipt);
                Assert.Matches(@"Grand Total\s+84", receipt);
                // The token line comes before the kitchen item on the receipt.
                Assert.Matches(@"TOKEN :1[\s\S]*MASALA DOSA", receipt);
                // The token counter is kept as a setting and now reads 1.
                Assert.Equal("1", Row("select setting_access from application_setting where setting_name='TOKEN_COUNT'"));
                // The screen shows the best sellers next, and the next number.
                Assert.Equal(new[] { "MASALA DOSA", "VEG PUFF" }, till.panel11.Controls.Cast<Control>().Select(c => c.Text).OrderBy(t => t));
                Assert.Equal("JN" + Shared("fy") + "000002", Text(till, "label34"));
            }
            finally { Ui.Dialogs = f => false; till.Close(); }
        }

        [Fact]
        public void A_customer_name_in_mixed_case_and_with_a_space_is_kept_and_the_bill_saved()
        {
            // Answers only the Customer Details dialog, once per form, and returns false for any
            // other form.
            Ui.Dialogs = f =>
            {
                if (f.Text != "Customer Details" || !Answered.Add(f)) return f.Text == "Customer Details";
                var boxes = f.Controls.OfType<TextBox>().ToList();
                boxes[0].Text = "Meena Rao";
                boxes[1].Text = "9000000004";
                // Pressed from the dialog's own loop, so that a message it raises is answered too.
                f.BeginInvoke((Action)((Button)f.AcceptButton).PerformClick);
                return true;
            };
            var till = Till(Setting(902, "CUSTOMER_DETAILS_COLLECTION", "1", "Customer"));
            try
            {
                Press(Category(till, "BAKERY"));
                Press(Product(till, "VEG PUFF"));
                Ui.Click(till, "print_button");
                // The mixed case and the inner space come back unchanged.
                Assert.Equal("Meena Rao|9000000004", Row("select cust_name||'|'||cust_phone from product_billdetail"));
            }
            finally { Ui.Dialogs = f => false; till.Close(); }
        }

        [Fact]
        public void A_social_order_is_billed_on_its_own_payment_mode_and_its_order_id_only_once()
        {
            var till = Till();
            try
            {
                // The same order is taken twice; only the first pass prints.
                for (int bill = 1; bill <= 2; bill++)
                {
                    // button37 switches to social orders, whose only category is ONLINE ORDERS.
                    Ui.Click(till, "button37");
                    Assert.Equal(new[] { "ONLINE ORDERS" }, till.catdisplay.Controls.Cast<Control>().Select(c => c.Text.Trim()));
                    Press(Category(till, "ONLINE ORDERS"));
                    Press(Product(till, "PARTY BOX"));
                    Pay(till, "SWIGGY");
                    // The accept button stays disabled until an order id and a name are filled in.
                    Assert.False(Find<Control>(till, "button13").Enabled);
                    Find<Control>(till, "idtextBox").Text = "SW1001";
                    Find<Control>(till, "nametextBox").Text = "Arun";
                    // Cleared before each accept, so the message asserted below comes from the
                    // second pass.
                    Ui.Messages.Clear();
                    Ui.Click(till, "button13");
                    if (bill == 1) Ui.Click(till, "print_button");
                }
                // The second pass reuses SW1001: the id is refused and print stays disabled.
                Assert.Equal(new[] { "ID already Exist!! Enter Valid ID" }, Ui.Messages);
                Assert.False(Find<Control>(till, "print_button").Enabled);
                // One bill only, 210 under the social mode, with its order id and name.
                Assert.Equal("SWIGGY|210.0|SW1001|Arun", Row("select mop||'|'||total_amount||'|'||picked_up_id||'|'||picked_up_name from product_billdetail"));
                Assert.Equal("PARTY BOX", Row("select product_name from billed_product"));
            }
            finally { till.Close(); }
        }

        [Fact]
        public void An_advance_is_saved_pending_with_its_delivery_date_and_the_customer_gets_an_sms()
        {
            // The SMS log path comes from POS_SMS_LOG, else a file under the repository's stubs
            // folder.
            string log = Environment.GetEnvironmentVariable("POS_SMS_LOG") ?? Path.Combine(TestDb.RepoRoot, "stubs", "run", "sms.log");
            // Its length now marks where new lines begin, or 0 if the file does not exist yet.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            var till = Till();
            try
            {
                // The ADVANCE product shows the advance panel.
                Press(Product(till, "ADVANCE"));
                Assert.True(Find<Control>(till, "tabControl1").Visible);
                // 500 keyed into the quantity gives a 500 bill, as the saved row shows.
                Cell(till, 0, 3);
                Keypad(till, "500");
                Ui.Click(till, "discount_accept");
                // Accept is disabled before the customer, mobile, order number and date are filled
                // in.
                Assert.False(Find<Control>(till, "advance_accept").Enabled);
                Find<Control>(till, "adnance_cust").Text = "Kiran";
                Find<Control>(till, "advance_mobile").Text = "9000000005";
                Find<Control>(till, "advance_order_no").Text = "7001";
                Find<DateTimePicker>(till, "advance_order_date").Value = DateTime.Today.AddDays(2);
                Ui.Click(till, "advance_accept");
                Assert.False(Find<Control>(till, "tabControl1").Visible);
                Pay(till, "CASH");
                Ui.Click(till, "print_button");
                string delivery = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd");
                // bno holds the order number, status stays pending, and delivery_date is the
                // picked day in ISO form.
                Assert.Equal("7001|pending|" + delivery + "|Kiran|9000000005|500.0|CASH", Row("select bno||'|'||status||'|'||delivery_date||'|'||cust_name||'|'||cust_phone||'|'||total_amount||'|'||mop from product_billdetail"));
                string sms = "";
                // Polls up to 50 times, 200 ms apart (about 10 s), until the text holds the order
                // number. FileShare.ReadWrite lets it read while the writer keeps the file open,
                // and the seek skips the old content.
                for (int i = 0; i < 50 && !sms.Contains("7001"); i++, Thread.Sleep(200))
                    using (var r = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) { r.BaseStream.Seek(before, SeekOrigin.Begin); sms = r.ReadToEnd(); }
                // Phone, a tab, then the message; the date is written dd-MM-yyyy here but
                // yyyy-MM-dd in the table.
                Assert.Contains("9000000005\tDear Kiran, your order no 7001 and the delivery is on " + DateTime.Today.AddDays(2).ToString("dd-MM-yyyy"), sms);
            }
            finally { till.Close(); }
        }

        /// <summary>
        /// Turns on only the named discount mode: the CASE sets setting_access to 1 for it and to 0
        /// for every other Discount setting. Flat mode reads its rate from comboBoxdiscpercent and
        /// any other mode from categorywisecomBox; with no percent, as for the default mode, the
        /// combo is left alone.
        /// </summary>
        static void Discount(Form1 till, string mode, string percent = null)
        {
            TestDb.Execute("update application_setting set setting_access = case setting_name when @mode then 1 else 0 end where setting_type = 'Discount'",
                new System.Data.SQLite.SQLiteParameter("@mode", mode));
            Ui.Click(till, "button20");
            Find<Control>(till, "disc_given_by").Text = "Manager";
            Find<Control>(till, "disc_given_to").Text = "Ravi";
            if (percent != null)
            {
                var combo = Find<ComboBox>(till, mode == "FLAT_DISCOUNT" ? "comboBoxdiscpercent" : "categorywisecomBox");
                combo.SelectedIndex = combo.Items.IndexOf(percent);
            }
            Ui.Click(till, "disc_acceptbutton");
        }

        /// <summary>
        /// Worked totals: default takes the cake's 5%, 20 off 400, so 380 x 1.05 + 21 = 420;
        /// category 15% takes 60, so 340 x 1.05 + 21 = 378; flat 10% takes 40 and 2, so 378 + 18.9
        /// = 396.9, shown as 397.
        /// </summary>
        [Theory]
        [InlineData("DEFAULT_DISCOUNT", null, "420", "20|0")]      // each line at its product's rate: plum cake 5%, veg puff none
        [InlineData("CATEGORY_WISE_DISCOUNT", "15", "378", "60|0")] // the picked rate, on lines whose product has a rate
        [InlineData("FLAT_DISCOUNT", "10", "397", "40|2")]          // the picked rate on every line
        public void Discounts_take_their_rates_per_line_by_mode(string mode, string percent, string total, string perLine)
        {
            var till = Till();
            try
            {
                Press(Product(till, "PLUM CAKE"));
                Press(Product(till, "VEG PUFF"));
                // Cake 400 + 5% = 420, plus VEG PUFF 20 + 5% = 21.
                Assert.Equal("441", Text(till, "sumtaotatal"));
                Discount(till, mode, percent);
                Assert.Equal(total, Text(till, "sumtaotatal"));
                // The disc_amt of each cart line, cake first.
                Assert.Equal(perLine, string.Join("|", till.Cartdataview.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["disc_amt"].Value)));
            }
            finally { till.Close(); }
        }

        [Fact]
        public void A_product_row_that_cannot_be_read_is_reported_when_the_products_load()
        {
            // Cleared first, so only messages raised while the products load are looked at.
            Ui.Messages.Clear();
            // The new product row leaves most product columns empty, and the test expects the
            // failure to read it reported by exception type.
            var till = Till("insert into product(pr_id,product_name,product_status,pr_cat_id,social_order) values(99,'LOOSE TEA','Active',1,'0')");
            try { Assert.Contains(Ui.Messages, m => m.Contains("InvalidCastException")); }
            finally { till.Close(); }
        }

        [Fact]
        public void Multi_split_balance_refuses_more_than_the_bill_and_accepts_only_an_exact_split()
        {
            var till = Till();
            try
            {
                Press(Product(till, "PLUM CAKE"));
                Pay(till, "MULTI");
                // The balance starts at the full 420.
                Assert.Equal("420", Text(till, "multi_balance"));
                Ui.Messages.Clear();
                // 500 is more than the bill: it is refused with a message, the cash box goes back
                // to 0 and the balance stays 420.
                Ui.Answer(() => Find<Control>(till, "multi_cash").Text = "500");
                Assert.Equal(new[] { "Please enter valid amount" }, Ui.Messages);
                Assert.Equal("0", Text(till, "multi_cash"));
                Assert.Equal("420", Text(till, "multi_balance"));
                Find<Control>(till, "multi_card").Text = "300";
                // 200 is more than the 120 left after card 300, so paytm goes back to 0.
                Find<Control>(till, "multi_paytm").Text = "200";
                Assert.Equal("0", Text(till, "multi_paytm"));
                Assert.Equal("120", Text(till, "multi_balance"));
                Assert.False(Find<Control>(till, "multi_accept").Enabled);
                // An exact 120 brings the balance to 0 and enables accept; the test also expects
                // the cash box, left at 0, to be disabled.
                Find<Control>(till, "multi_paytm").Text = "120";
                Assert.Equal("0", Text(till, "multi_balance"));
                Assert.True(Find<Control>(till, "multi_accept").Enabled);
                Assert.False(Find<Control>(till, "multi_cash").Enabled);
            }
            finally { till.Close(); }
        }

        [Fact]
        public void Invoices_are_numbered_per_day_on_a_santhe_till_and_per_financial_year_otherwise()
        {
            var till = Till();
            try
            {
                string fy = (string)Shared("fy"), today = DateTime.Today.ToString("yyyy-MM-dd"), fyStart = (string)Shared("fy_start");
                string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
                // Seeded bills as number|date|mode: 9 yesterday, 3 and a credit 20 today, and 57
                // on the day before fy_start.
                foreach (var bill in new[] { "9|" + yesterday + "|CASH", "3|" + today + "|CASH", "20|" + today + "|CREDIT", "57|" + DateTime.Parse(fyStart).AddDays(-1).ToString("yyyy-MM-dd") + "|CASH" })
                    TestDb.Execute("insert into product_billdetail (in_no, invoice_date, mop) values (@n, @d, @m)", new System.Data.SQLite.SQLiteParameter("@n", bill.Split('|')[0]),
                        new System.Data.SQLite.SQLiteParameter("@d", bill.Split('|')[1]), new System.Data.SQLite.SQLiteParameter("@m", bill.Split('|')[2]));
                // The sample outlet has the santhe button: numbers run per day, credit bills aside.
                Assert.Equal(1, Shared("flag_santhe_enabled"));
                // Per day with credit aside, the highest today is 3, so this bill is 000004 and
                // the screen shows 000005 next.
                Press(Product(till, "VEG PUFF"));
                Ui.Click(till, "print_button");
                Assert.Equal("JN" + fy + "000004", Row("select invoice_no from product_billdetail where bill_id = (select max(bill_id) from product_billdetail)"));
                Assert.Equal("JN" + fy + "000005", Text(till, "label34"));
                // Without it they run through the financial year (yesterday's 9 counts, last year's 57 does not).
                typeof(Form1).Assembly.GetType("PointOfSales.Class1").GetField("flag_santhe_enabled").SetValue(null, 0);
                Press(Product(till, "VEG PUFF"));
                Ui.Click(till, "print_button");
                // Through the year with credit aside, the highest is yesterday's 9, so this bill
                // is 000010 and the screen shows 000011.
                Assert.Equal("JN" + fy + "000010", Row("select invoice_no from product_billdetail where bill_id = (select max(bill_id) from product_billdetail)"));
                Assert.Equal("JN" + fy + "000011", Text(till, "label34"));
            }
            finally { till.Close(); }
        }
    }
}
