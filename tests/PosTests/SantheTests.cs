/*
 * Drives the santhe billing screen end to end. Each test signs in, adds its own local rows, opens
 * FormSanthe from Form1 and works its category and product buttons, cart, payment modes and side
 * buttons. It then checks the controls and the rows written to the local database. Helpers find
 * controls by name and raise protected mouse-up and cell-click handlers through reflection, where
 * a plain click does not reach the code under test. Each test ends by closing every open form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PointOfSales;
using Xunit;

namespace PosTests
{
    /// <summary>
    /// The santhe till as the program reaches it: sign-in as the primary till against the head office stand-in
    /// (POS_SERVER_HOST), then Form1's santhe button; the sample outlet's BISCUITS category (MARIE BISCUIT paid,
    /// MARIE BISCUIT FREE free). They share the local database and the open forms, so they run apart from the others.
    /// </summary>
    [CollectionDefinition("Santhe", DisableParallelization = true), Collection("Santhe")]
    public class SantheTests
    {
        /// <summary>Signs in as ravi, runs the extra local SQL (after the masters load), clicks santhe.</summary>
        static Form OpenSanthe(params string[] localSql)
        {
            // OpenSignIn rebuilds the local database, so anything local must be added after it;
            // signing in then fills the categories and products the santhe screen shows.
            LoginForm login = SignInTests.OpenSignIn();
            SignInTests.SignIn(login, "ravi", "ravi123");
            // The cashier-number setting is static in FormSanthe: '2' turns it off, '1' on.
            TestDb.Execute("insert into application_setting (app_setting_id,setting_name,setting_access,setting_type,setting_title) values (90,'SUPPLIER_OR_CASHIER_NO_INPUT','2','General','Cashier no')");
            // These run after the setting insert above, so a test can pass an update that turns
            // the cashier-number setting back on, as the print test does.
            foreach (string sql in localSql) TestDb.Execute(sql);
            // Form1 is looked up by its form name, and santhe by the button's control name
            // anywhere in Form1's control tree.
            Click(Application.OpenForms["Form1"], "santhe");
            Form santhe = Application.OpenForms["FormSanthe"];
            Assert.NotNull(santhe);
            return santhe;
        }

        /// <summary>
        /// Searches nested controls too and keeps the first control of the wanted type, so a name
        /// shared with a control of another type does not throw.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => form.Controls.Find(name, true).OfType<T>().First();

        static void Click(Control form, string name) => Find<Button>(form, name).PerformClick();

        /// <summary>A category button by its text.</summary>
        static Button Category(Form santhe, string text) => Find<Control>(santhe, "catdisplay").Controls.OfType<Button>().First(b => b.Text == text);

        /// <summary>A product button by its text, released: the product buttons add on mouse-up.</summary>
        static void AddProduct(Form santhe, string name)
        {
            // panel10 holds the buttons of the category clicked last, so a category must be chosen
            // before its products can be added.
            Button product = Find<Control>(santhe, "panel10").Controls.OfType<Button>().First(b => b.Text == name);
            // OnMouseUp is protected, so it is invoked through reflection with a left-button
            // release at (5,5), raising MouseUp as a real release would; PerformClick would raise
            // Click instead.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(product, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>Two paid and one free biscuit, the smallest bill the rule lets through.</summary>
        static void FillValidCart(Form santhe)
        {
            // Paid biscuits go in first, because the free category stays disabled until two paid
            // ones are in the cart, as the rule test below shows.
            Category(santhe, "PAID BISCUITS").PerformClick();
            AddProduct(santhe, "MARIE BISCUIT");
            AddProduct(santhe, "MARIE BISCUIT");
            Category(santhe, "FREE BISCUITS").PerformClick();
            AddProduct(santhe, "MARIE BISCUIT FREE");
        }

        static void RemoveLine(DataGridView cart, int row)
        {
            // The row is made current, as a real click on it would do, before the click handler
            // runs.
            cart.CurrentCell = cart.Rows[row].Cells[1];
            // Raises CellContentClick for column 5 of that row through the protected handler, the
            // event a click on the cell's content would give.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cart, new object[] { new DataGridViewCellEventArgs(5, row) });
        }

        /// <summary>
        /// Payment modes are radio buttons in tableLayoutPanel4, picked by control name such as
        /// CASH, MULTI or NC.
        /// </summary>
        static RadioButton Payment(Form santhe, string mode) => Find<Control>(santhe, "tableLayoutPanel4").Controls.OfType<RadioButton>().First(r => r.Name == mode);

        static Button SideButton(Form santhe, string name) => Find<Control>(santhe, "tableLayoutPanel1").Controls.OfType<Button>().First(b => b.Name == name);

        static void CloseAll()
        {
            // Reversed, so later forms such as FormSanthe close before the ones that opened them;
            // ToArray copies the list first, because closing a form removes it from OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray()) f.Close();
        }

        /// <summary>
        /// The generated rows use category 2, which the test takes to be the paid biscuits; the
        /// recursive n counts 1 to 36, giving ids 501 to 536, named PACK 1 to PACK 36, each priced
        /// 10.5.
        /// </summary>
        [Fact]
        public void Biscuits_go_into_the_cart_merge_move_scroll_and_come_out_again()
        {
            // 36 more paid biscuits so that the product panel scrolls.
            Form santhe = OpenSanthe("insert into product (pr_id,product_name,hsn_code,product_no,uom,basic_rate,basic_tax_percent,basic_tax_amount,sgst_tax,sgst_tax_amount,cgst_tax,cgst_tax_amount,price,discount_perc,product_stock,product_status,pr_cat_id,branch,token,tokengroup,social_order,sales_item_type,product_type,product_image_path) " +
                "with recursive n(i) as (select 1 union all select i+1 from n where i<36) select 500+i,'PACK '||i,'1905',500+i,'PKT',10,5,0.5,2.5,0.25,2.5,0.25,10.5,0,50,'Active',2,'Jayanagar',0,0,'0','paid','VEG','' from n");
            DataGridView cart = Find<DataGridView>(santhe, "Cartdataview");
            Category(santhe, "PAID BISCUITS").PerformClick();
            Panel products = Find<Panel>(santhe, "panel10");
            // The MARIE BISCUIT loaded at sign-in plus the 36 packs make 37 buttons.
            Assert.Equal(37, products.Controls.Count);
            // button23 scrolls the product panel down and button24 back up; AutoScrollPosition
            // reports the offset as a negative Y, so -100 is one step down.
            Click(santhe, "button23");
            Assert.Equal(-100, products.AutoScrollPosition.Y);
            Click(santhe, "button24");
            Assert.Equal(0, products.AutoScrollPosition.Y);

            // Added in the order paid, pack, free, paid: the second MARIE BISCUIT merges into the
            // first line rather than making a fourth row.
            AddProduct(santhe, "MARIE BISCUIT");
            AddProduct(santhe, "PACK 1");
            Category(santhe, "FREE BISCUITS").PerformClick();
            AddProduct(santhe, "MARIE BISCUIT FREE");
            Category(santhe, "PAID BISCUITS").PerformClick();
            AddProduct(santhe, "MARIE BISCUIT");
            Assert.Equal(new[] { "MARIE BISCUIT", "PACK 1", "MARIE BISCUIT FREE" }, cart.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["item"].Value.ToString()));
            Assert.Equal("2", cart.Rows[0].Cells["quantity"].Value.ToString());
            // basic_sum is the pre-tax amount, 2 × 40 = 80; the receipt in the print test shows
            // the same rate of 40.
            Assert.Equal("80", cart.Rows[0].Cells["basic_sum"].Value);
            // Every line, merged or not, has a value in its close column.
            Assert.All(cart.Rows.Cast<DataGridViewRow>(), r => Assert.NotNull(r.Cells["close"].Value));
            // 84 for the paid biscuits with their tax, 10.5 for the pack: 94.5 rounds half to even.
            Assert.Equal("94", Find<Control>(santhe, "sumtaotatal").Text);

            // button25 moves the selected row down one place, so MARIE BISCUIT drops below PACK 1.
            cart.ClearSelection();
            cart.Rows[0].Selected = true;
            Click(santhe, "button25");
            Assert.Equal("PACK 1", cart.Rows[0].Cells["item"].Value);
            // button26 works from a selected cell, not only a whole row, and moves it up, bringing
            // MARIE BISCUIT back to the top.
            cart.ClearSelection();
            cart.Rows[1].Cells[1].Selected = true;
            Click(santhe, "button26");
            Assert.Equal("MARIE BISCUIT", cart.Rows[0].Cells["item"].Value);
            // Reordering lines leaves the total at 94.
            Assert.Equal("94", Find<Control>(santhe, "sumtaotatal").Text);

            // Removing PACK 1 leaves 84, the two paid biscuits with their tax; the free line adds
            // nothing.
            RemoveLine(cart, 1);
            Assert.Equal(new[] { "MARIE BISCUIT", "MARIE BISCUIT FREE" }, cart.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["item"].Value.ToString()));
            Assert.Equal("84", Find<Control>(santhe, "sumtaotatal").Text);
            // A cart of free biscuits alone, then an empty one, costs nothing.
            RemoveLine(cart, 0);
            Assert.Equal("0", Find<Control>(santhe, "sumtaotatal").Text);
            // The last remove empties the cart, and the quantity sum drops to 0 as well.
            RemoveLine(cart, 0);
            Assert.Equal("0", Find<Control>(santhe, "sumqty").Text);
            CloseAll();
        }


        /// <summary>
        /// Only one MULTI bill and one NC bill are printed, so the second gets in_no 2.
        /// </summary>
        [Fact]
        public void Multi_splits_the_bill_and_nc_without_its_popup_bills_the_cart()
        {
            Form santhe = OpenSanthe();
            FillValidCart(santhe);
            Button print = SideButton(santhe, "print_button");
            TabControl tabs = Find<TabControl>(santhe, "tabControl1");
            TextBox cash = Find<TextBox>(santhe, "multi_cash"), card = Find<TextBox>(santhe, "multi_card"), balance = Find<TextBox>(santhe, "multi_balance");
            Button accept = Find<Button>(santhe, "multi_accept");

            // MULTI shows the split-payment tab with the whole bill as the starting balance.
            Payment(santhe, "MULTI").PerformClick();
            Assert.True(tabs.Visible);
            Assert.Equal("tabPage3", tabs.SelectedTab.Name);
            Assert.Equal("84", Find<TextBox>(santhe, "bill_amount").Text);
            Assert.Equal("84", balance.Text);
            // Print stays disabled until the split is accepted.
            Assert.False(print.Enabled);
            // A non-digit is stripped from the box, leaving 5.
            cash.Text = "5x";
            Assert.Equal("5", cash.Text);
            // 84 minus 50 in cash leaves 34 owed.
            cash.Text = "50";
            Assert.Equal("34", balance.Text);
            Assert.False(accept.Enabled);
            // More than the balance puts the box back to 0; more than the bill is refused with a message.
            card.Text = "40";
            Assert.Equal("0", card.Text);
            Assert.Equal("34", balance.Text);
            // Cleared first, so the assertion sees only the message this entry raises.
            Ui.Messages.Clear();
            // 90 is more than the 84 bill; Answer's timer notes and accepts the message box, which
            // would otherwise block the test.
            Ui.Answer(() => card.Text = "90");
            Assert.Equal(new[] { "Please enter valid amount" }, Ui.Messages);
            Assert.Equal("0", card.Text);
            Assert.False(accept.Enabled);
            // 50 in cash plus 34 by card equals the bill, so the balance reaches 0, accept enables
            // and the cash box is locked.
            card.Text = "34";
            Assert.Equal("0", balance.Text);
            Assert.True(accept.Enabled);
            Assert.False(cash.Enabled);
            accept.PerformClick();
            Assert.True(Payment(santhe, "MULTI").Checked);
            Assert.True(print.Enabled);
            print.PerformClick();
            // SQLite turns the REAL columns into text with a decimal part, hence 84.0 and 50.0.
            Assert.Equal("MULTI|84.0|50.0|34.0", TestDb.Scalar("select mop||'|'||total_amount||'|'||multi_cash||'|'||multi_card from product_billdetail"));
            // payments_details gets a row for each split mode, PAYTM included at 0.
            Assert.Equal("CASH|50.0;CARD|34.0;PAYTM|0.0", TestDb.Scalar("select group_concat(payment_types||'|'||multi_payment,';') from payments_details"));

            // Printing saved the first bill and emptied the cart, so a second valid cart can be
            // filled.
            FillValidCart(santhe);
            // NC_MODULE_POPUP is left as loaded here, and NC enables print straight away with no
            // details tab.
            Payment(santhe, "NC").PerformClick();
            Assert.True(print.Enabled);
            print.PerformClick();
            Assert.Equal("NC", TestDb.Scalar("select mop from product_billdetail where in_no=2"));
            // The whole 84 is recorded under NC in the payment rows.
            Assert.Equal("NC|84.0", TestDb.Scalar("select payment_types||'|'||multi_payment from payments_details where bill_id=2"));
            CloseAll();
        }

        [Fact]
        public void Nc_with_its_popup_takes_a_name_a_type_and_an_approver()
        {
            // The setting is switched on after sign-in, so NC opens its details tab.
            Form santhe = OpenSanthe("update application_setting set setting_access='1' where setting_name='NC_MODULE_POPUP'");
            FillValidCart(santhe);
            ComboBox approver = Find<ComboBox>(santhe, "nc_approved_by");
            Button accept = Find<Button>(santhe, "nc_accept");
            Payment(santhe, "NC").PerformClick();
            Assert.Equal("tabPage2", Find<TabControl>(santhe, "tabControl1").SelectedTab.Name);
            // Digits typed into the customer name box are removed.
            Find<TextBox>(santhe, "nc_cust_name").Text = "Kiran1";
            Assert.Equal("Kiran", Find<TextBox>(santhe, "nc_cust_name").Text);
            // The approver list stays disabled until an NC type is chosen, and accept stays
            // disabled until an approver is chosen too.
            Assert.False(approver.Enabled);
            Find<ComboBox>(santhe, "nc_type").SelectedIndex = 0;
            Assert.True(approver.Enabled);
            Assert.False(accept.Enabled);
            approver.SelectedIndex = approver.Items.IndexOf("MANAGER");
            Assert.True(accept.Enabled);
            accept.PerformClick();
            Assert.True(Payment(santhe, "NC").Checked);
            SideButton(santhe, "print_button").PerformClick();
            Assert.Equal("NC|Kiran|STAFF|MANAGER", TestDb.Scalar("select mop||'|'||nc_cust_name||'|'||nc_cust_phone||'|'||nc_approved_by from product_billdetail"));
            CloseAll();
        }

        [Fact]
        public void Print_saves_the_bill_prints_the_receipt_and_asks_for_the_cashier_number()
        {
            // One second early, so a PDF written in the same second still counts; PrintedSince
            // compares last-write times in UTC.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            Form santhe = OpenSanthe("update application_setting set setting_access='1' where setting_name='SUPPLIER_OR_CASHIER_NO_INPUT'");
            FillValidCart(santhe);
            // Two valid carts merge into four paid and two free biscuits, 4 × 42 = 168 with tax.
            FillValidCart(santhe);
            Payment(santhe, "CASH").PerformClick();
            string asked = null;
            // The cashier pad opens modally inside the print click; a Windows Forms timer ticks on
            // the UI thread during that modal loop, so it can answer the pad.
            System.Windows.Forms.Timer cashier = new System.Windows.Forms.Timer { Interval = 200 };
            cashier.Tick += (s, e) =>
            {
                // The pad is taken to be the open form whose Name is empty; until it appears, the
                // tick does nothing.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "");
                if (dialog == null) return;
                // Stopped first, so the pad is answered only once.
                cashier.Stop();
                asked = dialog.Controls.OfType<Label>().First().Text;
                // 1, 1 and ENTER on the num buttons enter a cashier number and close the pad,
                // letting the print click return.
                foreach (string key in new[] { "1", "1", "ENTER" })
                    dialog.Controls.Find("num", true).OfType<Button>().First(b => b.Text == key).PerformClick();
            };
            cashier.Start();
            SideButton(santhe, "print_button").PerformClick();

            Assert.Equal("CASHIER No:", asked);
            // The bill is found by in_no 1, mode CASH and total 168 together.
            string invoice = (string)TestDb.Scalar("select invoice_no from product_billdetail where in_no=1 and mop='CASH' and total_amount=168");
            Assert.StartsWith("JN", invoice);
            // The invoice number ends with the bill's in_no padded to six digits.
            Assert.EndsWith("000001", invoice);
            Assert.Equal("MARIE BISCUIT 4.0 168.0 paid|MARIE BISCUIT FREE 2.0 0.0 free", TestDb.Scalar("select group_concat(product_name||' '||quantity||' '||total_price||' '||sales_type,'|') from billed_product where bill_id=1"));
            Assert.Equal("CASH|168.0", TestDb.Scalar("select payment_types||'|'||multi_payment from payments_details where bill_id=1"));
            // Saving the bill empties the cart.
            Assert.Equal(0, Find<DataGridView>(santhe, "Cartdataview").Rows.Count);

            // Waits up to about 30 seconds (100 tries, 300 ms apart) for the PDF holding this
            // invoice number.
            string receipt = Ui.PrintedSince(start, invoice);
            Assert.Matches("Grand Total +168", receipt);
            // Rate 40, quantity 4 and 160 before tax, with the runs of spaces that pdftotext's
            // layout puts between them.
            Assert.Matches("MARIE BISCUIT +40 +4 +160", receipt);
            Assert.Contains("MARIE BISCUIT FREE", receipt);
            CloseAll();
        }

        [Fact]
        public void New_bill_empties_the_cart_and_sign_out_shows_the_main_screen_with_the_next_invoice_number()
        {
            // A bill with in_no 5 dated today makes the next invoice number 6.
            Form santhe = OpenSanthe("insert into product_billdetail (in_no,invoice_no,invoice_date,mop) values (5,'JN5',date('now','localtime'),'CASH')");
            Form1 main = (Form1)Application.OpenForms["Form1"];
            DataGridView cart = Find<DataGridView>(santhe, "Cartdataview");
            Category(santhe, "PAID BISCUITS").PerformClick();
            AddProduct(santhe, "MARIE BISCUIT");
            AddProduct(santhe, "MARIE BISCUIT");

            // refresh_button starts a new bill: the cart and total reset, and only the paid
            // category is open again.
            SideButton(santhe, "refresh_button").PerformClick();
            Assert.Equal(0, cart.Rows.Count);
            Assert.Equal("0", Find<Control>(santhe, "sumtaotatal").Text);
            Assert.True(Category(santhe, "PAID BISCUITS").Enabled);
            Assert.False(Category(santhe, "FREE BISCUITS").Enabled);

            // button17 leaves santhe: the form is disposed and Form1 shows again, with label34
            // holding the next invoice number.
            SideButton(santhe, "button17").PerformClick();
            Assert.True(santhe.IsDisposed);
            Assert.True(main.Visible);
            Assert.EndsWith("000006", main.label34.Text);
            CloseAll();
        }

        [Fact]
        public void One_free_biscuit_is_owed_for_every_two_paid_and_payment_waits_for_it()
        {
            Form santhe = OpenSanthe();
            DataGridView cart = Find<DataGridView>(santhe, "Cartdataview");
            Button paid = Category(santhe, "PAID BISCUITS"), free = Category(santhe, "FREE BISCUITS");
            Control modes = Find<Control>(santhe, "tableLayoutPanel4");
            // P: paid biscuits open, F: free biscuits open, $: a payment mode can be chosen.
            Func<string> state = () => (paid.Enabled ? "P" : "") + (free.Enabled ? "F" : "") + (modes.Enabled && modes.Controls.Cast<Control>().Any(r => r.Enabled) ? "$" : "");
            // An empty cart allows only paid biscuits and no payment.
            Assert.Equal("P", state());
            paid.PerformClick();
            AddProduct(santhe, "MARIE BISCUIT");
            Assert.Equal("P", state());
            AddProduct(santhe, "MARIE BISCUIT");
            // After two paid biscuits only the free category opens, and payment still waits.
            Assert.Equal("F", state());
            free.PerformClick();
            AddProduct(santhe, "MARIE BISCUIT FREE");
            // Once the free biscuit is in, paid opens again and a payment mode can be chosen.
            Assert.Equal("P$", state());
            paid.PerformClick();
            AddProduct(santhe, "MARIE BISCUIT");
            Assert.Equal("P", state());
            AddProduct(santhe, "MARIE BISCUIT");
            Assert.Equal("F", state());
            free.PerformClick();
            AddProduct(santhe, "MARIE BISCUIT FREE");
            Assert.Equal("P$", state());
            // The second round merges into the existing lines, so the free line reads 2.
            Assert.Equal("2", cart.Rows[1].Cells["quantity"].Value.ToString());

            // Taking out the paid line leaves free biscuits alone, and payment closes again; the
            // empty cart after the second remove ends in the same state.
            RemoveLine(cart, 0);
            Assert.Equal("P", state());
            RemoveLine(cart, 0);
            Assert.Equal("P", state());
            CloseAll();
        }

        [Fact]
        public void Invoice_numbers_count_within_the_day_and_skip_credit_bills()
        {
            // Yesterday's bill 7 and today's CREDIT bill 9 are not counted; today's CARD bill 4 is
            // the highest that counts, so the new cash bill gets 5.
            Form santhe = OpenSanthe("insert into product_billdetail (in_no,invoice_no,invoice_date,mop) values " +
                "(7,'JN7',date('now','localtime','-1 day'),'CASH'), (9,'JN9',date('now','localtime'),'CREDIT'), (4,'JN4',date('now','localtime'),'CARD')");
            FillValidCart(santhe);
            Payment(santhe, "CASH").PerformClick();
            SideButton(santhe, "print_button").PerformClick();

            // Scalar hands SQLite integers back as long, hence 5L.
            Assert.Equal(5L, TestDb.Scalar("select in_no from product_billdetail where mop='CASH' and invoice_date=date('now','localtime')"));
            Assert.EndsWith("000005", (string)TestDb.Scalar("select invoice_no from product_billdetail where in_no=5"));
            CloseAll();
        }
    }
}
