/*
 * Drives the credit tab of the order form: a business customer is picked by name or phone, lines
 * are added with the add button, and the order is saved, then reopened or invoiced from the order
 * list. Each test checks the local tables and the printed text. Start and Place share the set-up
 * of a one-product order, and Place also saves two of that product. One test points the shared
 * static Class1.primary_system at an unknown host and puts the machine name back in finally, since
 * that value outlives the test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Advance_Credit_Order;
using Xunit;

namespace PosTests
{
    public class CreditOrderTests
    {
        /// <summary>The credit tab with Green Leaf Hotel and a PLUM CAKE picked.</summary>
        static void Start(MainForm form)
        {
            form.tabControl1.SelectedTab = form.tabPage2;
            Application.DoEvents();
            Ui.Pick(form, "cr_custName", "Green Leaf Hotel");
            Ui.Pick(form, "cr_category", "BAKERY");
            Ui.Pick(form, "cr_product", "PLUM CAKE");
        }

        /// <summary>
        /// Saves an order for two PLUM CAKE at 420 each, so the stored total is 840.
        /// </summary>
        static void Place(MainForm form)
        {
            Start(form);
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
                // The phone and GST number come from the customer record picked by name; neither
                // is typed.
                Assert.Equal(bill + "|Green Leaf Hotel|9000000010|29AAAAA0000A1Z5|840.0", TestDb.Scalar("select bill_no||'|'||cust_name||'|'||cust_phone||'|'||cust_gst||'|'||total_amount from product_billdetail"));
                Assert.Equal("PLUM CAKE|1|1905|102", TestDb.Scalar("select product_name||'|'||cat_name||'|'||hsn_code||'|'||product_no from billed_product"));
                Assert.Contains("PLUM CAKE", Ui.PrintedSince(since, bill));
                // textBox3 then shows the next credit bill number.
                Assert.Equal("JNCR" + Class1.fy + "0002", form.textBox3.Text);
                since = DateTime.UtcNow;
                // List action 11 hands the order over at once: the invoice reuses the bill number,
                // and the whole 840 is recorded as a pending CREDIT payment.
                AdvanceOrderTests.ListAction(form, 11);
                string invoice = "JNCR" + Class1.fy + "0001";
                Assert.Equal(invoice + "|closed", TestDb.Scalar("select invoice_no||'|'||status from product_billdetail"));
                Assert.Equal("CREDIT|840.0|pending", TestDb.Scalar("select payment_types||'|'||multi_payment||'|'||payment_status from payments_details"));
                Assert.Contains("Invoice No", Ui.PrintedSince(since, invoice));
            }
            finally { form.Close(); }
        }
    
        [Fact]
        public void A_line_with_an_unreadable_quantity_is_not_added_and_one_added_offline_counts_in_the_total()
        {
            AdvanceOrderTests.Outlet();
            var form = AdvanceOrderTests.Open();
            try
            {
                Start(form);
                // The strings are set in turn, as keystrokes would build them up; the last one,
                // with two decimal points, cannot be read as a quantity, so the add click leaves
                // the grid empty.
                foreach (string typed in new[] { "1", "1.", "1..", "1..5" }) form.cr_QTY.Text = typed;
                form.bunifuImageButton4.PerformClick();
                Assert.Equal(0, form.dataGridView2.Rows.Count);
                form.cr_QTY.Text = "1";
                form.bunifuImageButton4.PerformClick();
                // One PLUM CAKE line gives 420.
                Assert.Equal("420", form.cr_grandTot.Text);
                form.cr_custom.Checked = true;
                Ui.Pick(form, "cr_category", "BAKERY");
                Ui.Pick(form, "cr_product", "VEG PUFF");
                form.cr_QTY.Text = "1";
                // The server this till checks with stops answering before the line is added.
                Class1.primary_system = "no-such-till.invalid";
                // The click goes through Ui.Answer and the line is still added: two rows, and 420
                // + 21 = 441.
                Ui.Answer(form.bunifuImageButton4.PerformClick);
                Assert.Equal(2, form.dataGridView2.Rows.Count);
                Assert.Equal("441", form.cr_grandTot.Text);
            }
            finally { Class1.primary_system = Environment.MachineName; form.Close(); }
        }

        [Fact]
        public void Credit_order_found_by_phone_is_edited_under_its_number()
        {
            AdvanceOrderTests.Outlet();
            var form = AdvanceOrderTests.Open();
            try
            {
                form.tabControl1.SelectedTab = form.tabPage2;
                Application.DoEvents();
                // Picking the phone number fills in the stored customer's name, GST number and
                // address.
                Ui.Pick(form, "cr_custMbl", "9000000010");
                Assert.Equal("Green Leaf Hotel|29AAAAA0000A1Z5|3 9th Main", form.cr_custName.Text + "|" + form.cr_custGST.Text + "|" + form.textBox10.Text);
                Ui.Pick(form, "cr_category", "BAKERY");
                Ui.Pick(form, "cr_product", "PLUM CAKE");
                form.cr_QTY.Text = "2";
                form.bunifuImageButton4.PerformClick();
                form.cr_deliveryTime.Text = "05:00 PM";
                form.cr_OrdTakenBy.Text = "asha";
                Ui.Click(form, "cr_save");
                AdvanceOrderTests.ListAction(form, 10);
                // Class1.cr_editflag at 1 marks the form as editing the saved order, so the next
                // save rewrites bill 0001.
                Assert.Equal(1, Class1.cr_editflag);
                Ui.Pick(form, "cr_category", "BAKERY");
                Ui.Pick(form, "cr_product", "VEG PUFF");
                form.cr_QTY.Text = "1";
                form.bunifuImageButton4.PerformClick();
                form.cr_OrdTakenBy.Text = "ravi";
                var since = DateTime.UtcNow;
                Ui.Click(form, "cr_save");
                string bill = "JNCR" + Class1.fy + "0001";
                // Two PLUM CAKE at 840 plus one VEG PUFF at 21 gives 861, stored under the
                // original number; rows with cat_name '0' are left out of the line check.
                Assert.Equal(bill + "|861.0|ravi", TestDb.Scalar("select bill_no||'|'||total_amount||'|'||ord_edited_by from product_billdetail"));
                Assert.Equal("PLUM CAKE 2.0;VEG PUFF 1.0", TestDb.Scalar("select group_concat(product_name||' '||quantity,';') from billed_product where cat_name!='0'"));
                Assert.Contains("VEG PUFF", Ui.PrintedSince(since, bill));
            }
            finally { form.Close(); }
        }
    }
}
