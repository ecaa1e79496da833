using System;
using System.Linq;
using System.Windows.Forms;
using Advance_Credit_Order;
using Xunit;

namespace PosTests
{
    public class AdvanceOrderTests
    {
        internal static void Outlet(params string[] more)
        {
            TestDb.Create(new[] {
                "INSERT INTO outlet_deatils(outId,branch,branch_title,org_name,invoice_prefix) VALUES(1,'Jayanagar','Sample Bakery','Sample Foods','JN')",
                "INSERT INTO application_setting VALUES(1,'CASH',1,'Payment','CASH','Active','Jayanagar')",
                "INSERT INTO application_setting VALUES(2,'CARD',1,'Payment','CARD','Active','Jayanagar')",
                "INSERT INTO application_setting VALUES(3,'MULTI',1,'Payment','MULTI','Active','Jayanagar')",
                "INSERT INTO application_setting VALUES(4,'CREDIT_ORDER_MODULE',1,'Module','Credit orders','Active','Jayanagar')",
                "INSERT INTO application_setting VALUES(5,'COMBO_ORDER_MODULE',1,'Module','Combo orders','Active','Jayanagar')",
                "INSERT INTO product_category VALUES(1,'BAKERY',5,0,'Active','Jayanagar','1','0')",
                "INSERT INTO product(pr_id,product_name,hsn_code,product_no,uom,basic_rate,basic_tax_percent,basic_tax_amount,price,discount_perc,product_status,pr_cat_id,social_order) " +
                "VALUES(1,'VEG PUFF','1905',101,'PCS',20,5,1,21,10,'Active',1,'0')",
                "INSERT INTO product(pr_id,product_name,hsn_code,product_no,uom,basic_rate,basic_tax_percent,basic_tax_amount,price,discount_perc,product_status,pr_cat_id,social_order) " +
                "VALUES(2,'PLUM CAKE','1905',102,'KG',400,5,20,420,0,'Active',1,'0')",
                "INSERT INTO combination VALUES(1,'TEA TIME COMBO',2,60)",
                "INSERT INTO masters_creation VALUES(1,'Flat_discount','10','Active','Jayanagar','')",
                "INSERT INTO credit_customer VALUES(1,'Green Leaf Hotel','9000000010','29AAAAA0000A1Z5','Jayanagar','Active','3 9th Main')" }.Concat(more).ToArray());
        }

        /// <summary>Starts the order screen, on its own or inside <paramref name="host"/> as the point of sale's window hosts it.</summary>
        internal static MainForm Open(Form host = null)
        {
            // The till runs in the Indian culture (dates dd-MM-yyyy), which the printed forms parse in.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-IN");
            // The forms load their images from the startup folder, here the test host's.
            foreach (var image in new[] { "remove.png", "network_error.PNG" })
                System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, image), System.IO.Path.Combine(Application.StartupPath, image), true);
            // A program start: no order open for edit or hand-over.
            Class1.editflag = Class1.billflag = Class1.cr_editflag = Class1.combo_edit = Class1.combo_bill = 0;
            Class1.outlet_details.Clear();
            // The SMS links sms_data_load fetches at sign-in: the gateway of the head office stand-in.
            Class1.advanceOrder_place_msg_link = Class1.advanceOrder_edit_intimation_link = Class1.advanceOrder_invoice_msg_link = "http://127.0.0.1:8089/sms?sender=TEST";
            Class1.advanceOrder_edit_intimation_num = "9000000000";
            // This till is the primary one (no network check against another till).
            Class1.primary_system = Environment.MachineName;
            var form = new MainForm();
            if (host != null)
            {
                form.TopLevel = false;
                host.Controls.Add(form);
                host.Show();
            }
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static void Customer(MainForm form, string name, string phone)
        {
            form.cust_name.Text = name;
            form.cust_phone.Text = phone;
            form.Delivery_time.Text = "05:00 PM";
            form.Ord_takenby.Text = "asha";
        }

        internal static void Pay(MainForm form, string mode)
        {
            form.tableLayoutPanel1.Controls.OfType<RadioButton>().Single(r => r.Text == mode).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Places an order for one PLUM CAKE (420 with tax) with a cash advance.</summary>
        internal static void Place(MainForm form, string advance)
        {
            Customer(form, "Ravi Kumar", "9000000003");
            Ui.Pick(form, "Category", "BAKERY");
            Ui.Pick(form, "Product", "PLUM CAKE");
            form.Advance.Text = advance;
            Pay(form, "CASH");
            Ui.Click(form, "save_update");
        }

        /// <summary>Clicks a button cell of the order list row of the bill (9 view, 10 edit, 11 hand over).</summary>
        internal static void ListAction(MainForm form, int column)
        {
            form.tabControl1.SelectedTab = form.tabPage11;
            Application.DoEvents();
            Ui.Answer(() => typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form.dataGridView3, new object[] { new DataGridViewCellEventArgs(column, 0) }));
        }

        [Fact]
        public void Advance_order_is_saved_with_its_cash_advance_and_printed()
        {
            Outlet();
            var form = Open();
            try
            {
                var since = DateTime.UtcNow;
                Place(form, "100");
                string bill = "JNAD" + Class1.fy + "0001";
                Assert.Equal(bill, TestDb.Scalar("select bill_no from product_billdetail"));
                Assert.Equal("420.0|100.0|320.0|CASH", TestDb.Scalar("select total_amount||'|'||advance_amount||'|'||balance_amount||'|'||mop from product_billdetail"));
                Assert.Equal("PLUM CAKE", TestDb.Scalar("select product_name from billed_product"));
                Assert.Equal("CASH|100.0", TestDb.Scalar("select payment_types||'|'||multi_payment from payments_details"));
                Assert.Contains(bill, Ui.PrintedSince(since, bill));
                Assert.Equal("JNAD" + Class1.fy + "0002", form.textBox46.Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Edited_order_keeps_its_lines_and_adds_the_new_advance()
        {
            Outlet();
            var form = Open();
            try
            {
                Place(form, "100");
                ListAction(form, 10);
                Assert.Equal(1, Class1.editflag);
                form.Ord_takenby.Text = "ravi";
                Ui.Pick(form, "Category", "BAKERY");
                Ui.Pick(form, "Product", "VEG PUFF");
                form.Advance.Text = "50";
                Pay(form, "CASH");
                var since = DateTime.UtcNow;
                Ui.Click(form, "save_update");
                Assert.Equal("441.0|150.0|291.0", TestDb.Scalar("select total_amount||'|'||advance_amount||'|'||balance_amount from product_billdetail"));
                Assert.Equal("PLUM CAKE 400.0 400.0;VEG PUFF 20.0 20.0", TestDb.Scalar("select group_concat(product_name||' '||price||' '||item_taxable_amt,';') from (select * from billed_product order by bill_pr_id)"));
                Assert.Equal("CASH 100.0;CASH 50.0", TestDb.Scalar("select group_concat(payment_types||' '||multi_payment,';') from payments_details"));
                Assert.Contains("PLUM CAKE", Ui.PrintedSince(since, "VEG PUFF"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Hand_over_settles_the_balance_and_invoices_the_order()
        {
            Outlet();
            var form = Open();
            try
            {
                Place(form, "100");
                ListAction(form, 11);
                Assert.Equal("320", form.Balance.Text);
                Pay(form, "CARD");
                var since = DateTime.UtcNow;
                Ui.Click(form, "save_update");
                string invoice = "JN" + Class1.fy + "000001";
                Assert.Equal(invoice + "|closed|0.0|CARD", TestDb.Scalar("select invoice_no||'|'||status||'|'||balance_amount||'|'||final_mop from product_billdetail"));
                Assert.Equal("CASH 100.0;CARD 320.0", TestDb.Scalar("select group_concat(payment_types||' '||multi_payment,';') from payments_details"));
                Assert.Contains("Invoice No", Ui.PrintedSince(since, invoice));
                form.tabControl1.SelectedTab = form.tabPage11;
                Application.DoEvents();
                Assert.Equal(0, form.dataGridView3.Rows.Count);
            }
            finally { form.Close(); }
        }
    
        [Fact]
        public void Multi_advance_is_split_into_a_payment_row_per_mode_only_when_the_parts_add_up_and_shown_at_hand_over()
        {
            Outlet();
            var form = Open();
            try
            {
                Customer(form, "Ravi Kumar", "9000000003");
                Ui.Pick(form, "Category", "BAKERY");
                Ui.Pick(form, "Product", "PLUM CAKE");
                form.Advance.Text = "300";
                Pay(form, "MULTI");
                Assert.Equal("300", form.textBox21.Text);
                form.multi_card.Text = "100";
                Ui.Click(form, "button6");
                Assert.Contains("Entered Amount Should be equal to Paid Amount", Ui.Messages.Last());
                form.multi_cash.Text = "200";
                Ui.Click(form, "button6");
                Ui.Click(form, "save_update");
                Assert.Equal("MULTI|100.0|200.0|0.0|0.0|120.0", TestDb.Scalar("select mop||'|'||multi_card||'|'||multi_cash||'|'||multi_paytm||'|'||multi_phonepay||'|'||balance_amount from product_billdetail"));
                Assert.Equal("CARD 100.0;CASH 200.0", TestDb.Scalar("select group_concat(payment_types||' '||multi_payment,';') from payments_details"));
                form.Close();
                // The order screen opened afresh, as on the day of delivery.
                form = Open();
                ListAction(form, 11);
                Assert.Equal("200", form.multi_cash.Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void A_new_advance_paid_split_on_an_edited_order_keeps_its_parts()
        {
            Outlet();
            var form = Open();
            try
            {
                Place(form, "100");
                ListAction(form, 10);
                form.Ord_takenby.Text = "ravi";
                form.Advance.Text = "50";
                Pay(form, "MULTI");
                form.multi_card.Text = "20";
                form.multi_cash.Text = "30";
                Ui.Click(form, "button6");
                Ui.Click(form, "save_update");
                Assert.Equal("MULTI|20.0|30.0|150.0", TestDb.Scalar("select mop||'|'||multi_card||'|'||multi_cash||'|'||advance_amount from product_billdetail"));
                Assert.Equal("CASH 100.0;CARD 20.0;CASH 30.0", TestDb.Scalar("select group_concat(payment_types||' '||multi_payment,';') from (select * from payments_details order by payment_id)"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void A_hand_over_that_cannot_be_loaded_says_so()
        {
            Outlet();
            var form = Open();
            try
            {
                Place(form, "100");
                TestDb.Execute("delete from product where pr_id=2");
                Ui.Messages.Clear();
                ListAction(form, 11);
                Assert.Contains(Ui.Messages, m => m.Contains("Exception"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void An_advance_beyond_the_balance_is_taken_back_and_a_held_order_reopens_without_its_bill_button()
        {
            Outlet();
            var form = Open();
            try
            {
                Customer(form, "Ravi Kumar", "9000000003");
                Ui.Pick(form, "Category", "BAKERY");
                Ui.Pick(form, "Product", "PLUM CAKE");
                form.Advance.Text = "500";
                Assert.Equal("0|420", form.Advance.Text + "|" + form.textBox65.Text);
                Place(form, "100");
                TestDb.Execute("update product_billdetail set status='HOLD'");
                ListAction(form, 10);
                Assert.Equal(1, Class1.editflag);
                Assert.False(form.button29.Visible);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Payment_modes_switched_off_in_the_settings_get_no_button()
        {
            Outlet("INSERT INTO application_setting VALUES(6,'NEFT',0,'APayment','NEFT','Active','Jayanagar')");
            var form = Open();
            try
            {
                Assert.DoesNotContain("NEFT", form.tableLayoutPanel1.Controls.OfType<RadioButton>().Select(r => r.Text));
                Assert.DoesNotContain("NEFT", form.tableLayoutPanel14.Controls.OfType<RadioButton>().Select(r => r.Text));
                Assert.Contains("MULTI", form.tableLayoutPanel14.Controls.OfType<RadioButton>().Select(r => r.Text));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Discounts_come_off_the_basic_price_before_tax()
        {
            Outlet();
            var form = Open();
            try
            {
                Customer(form, "Ravi Kumar", "9000000003");
                Ui.Pick(form, "Category", "BAKERY");
                Ui.Pick(form, "Product", "PLUM CAKE");
                Ui.Pick(form, "Product", "VEG PUFF");
                form.cat_disc.Checked = true;
                Assert.Equal("420", form.Total_basic.Text);
                Assert.Equal("2", form.Total_disc.Text);
                Assert.Equal("439", form.textBox4.Text);
                form.cat_disc.Checked = false;
                form.Flat_disc.Checked = true;
                Ui.Pick(form, "flat_combo", "10");
                Assert.Equal("42", form.Total_disc.Text);
                Assert.Equal("18.9", form.Total_taxAmt.Text);
                Assert.Equal("397", form.textBox4.Text);
                form.Advance.Text = "100";
                Pay(form, "CASH");
                Ui.Click(form, "save_update");
                Assert.Equal("397.0|297.0", TestDb.Scalar("select total_amount||'|'||balance_amount from product_billdetail"));
                Assert.Equal("PLUM CAKE FLAT 10.0 40.0 360.0 378.0;VEG PUFF FLAT 10.0 2.0 18.0 18.9", TestDb.Scalar("select group_concat(product_name||' '||disc_type||' '||disc_per||' '||disc_amount||' '||item_taxable_amt||' '||total_price,';') from billed_product"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Orders_past_their_delivery_date_are_not_reopened_and_only_due_orders_are_handed_over()
        {
            Outlet("INSERT INTO product_billdetail(bill_id,bno,bill_no,bill_date,cust_name,cust_phone,status,stlmnt_status,delivery_date,delivery_time,mop,order_type,total_amount,advance_amount,balance_amount) " +
                   "VALUES(1,1,'JNAD26270001','2020-01-01','Ravi Kumar','9000000003','pending','pending','2020-01-02','05:00 PM','CASH','0',420,100,320)",
                   "INSERT INTO billed_product(cat_name,product_name,quantity,basic_rate,tax_percentage,bill_id,pr_id) VALUES(1,'PLUM CAKE',1,400,5,1,2)");
            var form = Open();
            try
            {
                ListAction(form, 10);
                Assert.Equal("COULD NOT PROCESS THE ORDER...", Ui.Messages.Last());
                ListAction(form, 11);
                Assert.Equal("POST DATED ORDER!!!", Ui.Messages.Last());
                Assert.Equal(0, Class1.billflag);
                TestDb.Execute("update product_billdetail set delivery_date=date('now','+1 day')");
                ListAction(form, 11);
                Assert.Equal("POST DATED ORDER!!!", Ui.Messages.Last());
                Assert.Equal("pending", TestDb.Scalar("select status from product_billdetail"));
            }
            finally { form.Close(); }
        }
    }
}
