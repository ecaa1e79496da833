/*
 * Drives the combo tab of the order form end to end through its controls, then checks the local
 * tables, the printed text and the next bill number the form shows. Start opens the tab and picks
 * a combo with two bakery items, and Pay clicks the payment-mode radio button whose text matches.
 * The helpers on AdvanceOrderTests seed the outlet, open the form and act on the order list. Each
 * test closes the form in finally, so a failed assertion does not leave it open for the next test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Advance_Credit_Order;
using Xunit;

namespace PosTests
{
    public class ComboOrderTests
    {
        /// <summary>
        /// Single throws unless exactly one radio button in tableLayoutPanel14 has that text, so a
        /// mode missing from the outlet's settings fails here; DoEvents lets the click's handlers
        /// run before the caller goes on.
        /// </summary>
        static void Pay(MainForm form, string mode)
        {
            form.tableLayoutPanel14.Controls.OfType<RadioButton>().Single(r => r.Text == mode).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The combo tab with TEA TIME COMBO of a VEG PUFF and a PLUM CAKE picked.</summary>
        static void Start(MainForm form)
        {
            // Pumping messages after the tab change lets it take effect before Ui.Pick looks for
            // items in the tab's lists.
            form.tabControl1.SelectedTab = form.tabPage15;
            Application.DoEvents();
            Ui.Pick(form, "Combo", "TEA TIME COMBO");
            Ui.Pick(form, "catCombo", "BAKERY");
            Ui.Pick(form, "pr_Combo", "VEG PUFF");
            Ui.Pick(form, "pr_Combo", "PLUM CAKE");
        }

        [Fact]
        public void Combo_order_is_placed_edited_and_invoiced_at_hand_over()
        {
            AdvanceOrderTests.Outlet();
            var form = AdvanceOrderTests.Open();
            try
            {
                Start(form);
                form.c_cust_name.Text = "Meena";
                form.c_cust_mbl.Text = "9000000004";
                form.c_delivery_time.Text = "06:00 PM";
                form.c_ord_tkn_edited.Text = "asha";
                form.CAdvance.Text = "100";
                Pay(form, "CASH");
                var since = DateTime.UtcNow;
                Ui.Click(form, "c_save");
                string bill = "JNCB" + Class1.fy + "0001";
                // The balance is the total less the advance: 441 - 100 = 341.
                Assert.Equal(bill + "|1|441.0|100.0|341.0", TestDb.Scalar("select bill_no||'|'||order_type||'|'||total_amount||'|'||advance_amount||'|'||balance_amount from product_billdetail"));
                Assert.Equal("VEG PUFF;PLUM CAKE", TestDb.Scalar("select group_concat(product_name,';') from billed_product"));
                Assert.Equal("CASH|100.0", TestDb.Scalar("select payment_types||'|'||multi_payment from payments_details"));
                Assert.Contains("TEA TIME COMBO", Ui.PrintedSince(since, bill));
                // After a save the form shows the next bill number, one past the one just stored.
                Assert.Equal("JNCB" + Class1.fy + "0002", form.textBox91.Text);
                // The edit that follows is stored under the same bill number and keeps the
                // amounts; only the editor changes.
                AdvanceOrderTests.ListAction(form, 10);
                form.c_ord_tkn_edited.Text = "ravi";
                Ui.Click(form, "c_save");
                Assert.Equal(bill + "|441.0|100.0|341.0|ravi", TestDb.Scalar("select bill_no||'|'||total_amount||'|'||advance_amount||'|'||balance_amount||'|'||ord_edited_by from product_billdetail"));
                // At hand-over the card pays the balance, so the bill closes at 0.0 with a second
                // payment row of 341 beside the 100 cash advance; the invoice number runs in its
                // own six-digit sequence.
                AdvanceOrderTests.ListAction(form, 11);
                Pay(form, "CARD");
                since = DateTime.UtcNow;
                Ui.Click(form, "c_save");
                string invoice = "JN" + Class1.fy + "000001";
                Assert.Equal(invoice + "|closed|0.0", TestDb.Scalar("select invoice_no||'|'||status||'|'||balance_amount from product_billdetail"));
                Assert.Equal("CASH 100.0;CARD 341.0", TestDb.Scalar("select group_concat(payment_types||' '||multi_payment,';') from payments_details"));
                Assert.Contains("Invoice No", Ui.PrintedSince(since, invoice));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Combo_payment_pages_open_for_the_mode_picked_last_and_take_a_part_rupee_advance()
        {
            // The extra setting row gives the outlet a NEFT mode for Pay to find.
            AdvanceOrderTests.Outlet("INSERT INTO application_setting VALUES(6,'NEFT',1,'APayment','NEFT','Active','Jayanagar')");
            var form = AdvanceOrderTests.Open();
            try
            {
                Start(form);
                // An advance of 500, above the 441 total, is reset to 0 by the form.
                form.CAdvance.Text = "500";
                Assert.Equal("0", form.CAdvance.Text);
                form.CAdvance.Text = "100";
                Pay(form, "NEFT");
                // With NEFT and then MULTI picked, the page for MULTI, the mode picked last, is
                // the one expected to be enabled.
                Pay(form, "MULTI");
                Assert.True(form.tabPage16.Enabled);
                form.c_cust_name.Text = "Meena";
                form.c_cust_mbl.Text = "9000000004";
                form.c_delivery_time.Text = "06:00 PM";
                form.c_ord_tkn_edited.Text = "asha";
                Pay(form, "CASH");
                Ui.Click(form, "c_save");
                AdvanceOrderTests.ListAction(form, 10);
                // On the reopened order a part-rupee advance of 50.5 is copied unchanged into the
                // NEFT amount, and that mode's page, tabPage17, is selected.
                form.CAdvance.Text = "50.5";
                Pay(form, "NEFT");
                Assert.Equal("50.5", form.c_neft_amt.Text);
                Assert.Same(form.tabPage17, form.tabControl5.SelectedTab);
            }
            finally { form.Close(); }
        }
    }
}
