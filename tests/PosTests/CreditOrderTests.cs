using System;
using System.Linq;
using System.Windows.Forms;
using Advance_Credit_Order;
using Xunit;

namespace PosTests
{
    public class CreditOrderTests
    {
        static void Place(MainForm form)
        {
            form.tabControl1.SelectedTab = form.tabPage2;
            Application.DoEvents();
            Ui.Pick(form, "cr_custName", "Green Leaf Hotel");
            Ui.Pick(form, "cr_category", "BAKERY");
            Ui.Pick(form, "cr_product", "PLUM CAKE");
            form.cr_QTY.Text = "2";
            form.bunifuImageButton4.PerformClick();
            form.cr_deliveryTime.Text = "05:00 PM";
            form.cr_OrdTakenBy.Text = "asha";
            Ui.Click(form, "cr_save");
        }

        [Fact]
        public void Credit_order_is_placed_for_the_customer_and_invoiced_at_hand_over()
        {
            AdvanceOrderTests.Outlet();
            var form = AdvanceOrderTests.Open();
            try
            {
                var since = DateTime.UtcNow;
                Place(form);
                string bill = "JNCR" + Class1.fy + "0001";
                Assert.Equal(bill + "|Green Leaf Hotel|9000000010|29AAAAA0000A1Z5|840.0", TestDb.Scalar("select bill_no||'|'||cust_name||'|'||cust_phone||'|'||cust_gst||'|'||total_amount from product_billdetail"));
                Assert.Equal("PLUM CAKE|1|1905|102", TestDb.Scalar("select product_name||'|'||cat_name||'|'||hsn_code||'|'||product_no from billed_product"));
                Assert.Contains("PLUM CAKE", Ui.PrintedSince(since, bill));
                Assert.Equal("JNCR" + Class1.fy + "0002", form.textBox3.Text);
                since = DateTime.UtcNow;
                AdvanceOrderTests.ListAction(form, 11);
                string invoice = "JNCR" + Class1.fy + "0001";
                Assert.Equal(invoice + "|closed", TestDb.Scalar("select invoice_no||'|'||status from product_billdetail"));
                Assert.Equal("CREDIT|840.0|pending", TestDb.Scalar("select payment_types||'|'||multi_payment||'|'||payment_status from payments_details"));
                Assert.Contains("Invoice No", Ui.PrintedSince(since, "Invoice No"));
            }
            finally { form.Close(); }
        }
    }
}
