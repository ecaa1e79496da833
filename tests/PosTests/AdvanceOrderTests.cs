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
                "INSERT INTO product(pr_id,product_name,hsn_code,product_no,uom,basic_rate,basic_tax_percent,price,discount_perc,product_status,pr_cat_id,social_order) " +
                "VALUES(1,'VEG PUFF','1905',101,'PCS',20,5,21,10,'Active',1,'0')",
                "INSERT INTO product(pr_id,product_name,hsn_code,product_no,uom,basic_rate,basic_tax_percent,price,discount_perc,product_status,pr_cat_id,social_order) " +
                "VALUES(2,'PLUM CAKE','1905',102,'KG',400,5,420,0,'Active',1,'0')",
                "INSERT INTO combination VALUES(1,'TEA TIME COMBO',2,60)",
                "INSERT INTO credit_customer VALUES(1,'Green Leaf Hotel','9000000010','29AAAAA0000A1Z5','Jayanagar','Active','3 9th Main')" }.Concat(more).ToArray());
        }

        internal static MainForm Open()
        {
            // The till runs in the Indian culture (dates dd-MM-yyyy), which the printed forms parse in.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-IN");
            // The forms load their images from the startup folder, here the test host's.
            foreach (var image in new[] { "remove.png", "network_error.PNG" })
                System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, image), System.IO.Path.Combine(Application.StartupPath, image), true);
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            form.printDocument1.DocumentName = "h007test";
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

        [Fact]
        public void Advance_order_is_saved_with_its_cash_advance_and_printed()
        {
            Outlet();
            var form = Open();
            try
            {
                Customer(form, "Ravi Kumar", "9000000003");
                Ui.Pick(form, "Category", "BAKERY");
                Ui.Pick(form, "Product", "PLUM CAKE");
                form.Advance.Text = "100";
                Pay(form, "CASH");
                var since = DateTime.UtcNow;
                Ui.Click(form, "save_update");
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
    }
}
