/*
 * Checks reprinting from the order list of the advance order form, and the back button that leaves
 * the list. One test hosts the form in a plain Form, so that closing shows up as the host being
 * disposed. The other turns on the receipt format through an outlet setting and resets the static
 * Class1.INVOICE_FORMAT in finally, since that value outlives the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Advance_Credit_Order;
using Xunit;

namespace PosTests
{
    public class OrderListTests
    {
        [Fact]
        public void Order_list_reprints_the_order_form_and_back_closes_the_window()
        {
            AdvanceOrderTests.Outlet();
            var host = new Form();
            var form = AdvanceOrderTests.Open(host);
            try
            {
                var since = DateTime.UtcNow;
                AdvanceOrderTests.Place(form, "100");
                // Reads the print made at placement, so that the reprint is checked from a fresh
                // start time.
                Ui.PrintedSince(since, "JNAD" + Class1.fy + "0001");
                since = DateTime.UtcNow;
                AdvanceOrderTests.ListAction(form, 9);
                Assert.Contains("ORDER FORM", Ui.PrintedSince(since, "JNAD" + Class1.fy + "0001"));
                form.tabControl1.SelectedTab = form.tabPage1;
                // The first back press resets Class1.viewflag and returns to tabPage11; a second
                // press from tabPage1 closes the window.
                Ui.Click(form, "button21");
                Assert.Equal(0, Class1.viewflag);
                Assert.Same(form.tabPage11, form.tabControl1.SelectedTab);
                form.tabControl1.SelectedTab = form.tabPage1;
                Ui.Click(form, "button21");
                Assert.True(host.IsDisposed);
            }
            finally { host.Dispose(); }
        }

        [Fact]
        public void Order_list_reprints_the_order_receipt_in_the_receipt_format()
        {
            AdvanceOrderTests.Outlet("INSERT INTO application_setting VALUES(9,'ADVANCE_ORDER_AND_INVOICE_FORMAT',1,'General','Receipt format','Active','Jayanagar')");
            var form = AdvanceOrderTests.Open();
            try
            {
                var since = DateTime.UtcNow;
                AdvanceOrderTests.Place(form, "100");
                // The placement still prints ORDER FORM; only the reprint uses the receipt layout.
                Assert.Contains("ORDER FORM", Ui.PrintedSince(since, "JNAD" + Class1.fy + "0001"));
                since = DateTime.UtcNow;
                AdvanceOrderTests.ListAction(form, 9);
                string receipt = Ui.PrintedSince(since, "JNAD" + Class1.fy + "0001");
                Assert.DoesNotContain("ORDER FORM", receipt);
                Assert.Contains("PLUM CAKE", receipt);
            }
            finally { form.Close(); Class1.INVOICE_FORMAT = 0; }
        }
    }
}
