/*
 * Drives the bill edit screen against bills written straight into the local database, then reads
 * the database and the printed receipt back to check the result. The static helpers build INSERT
 * statements for the bill head, its lines, its payments and product stock, and the tests hand them
 * to TestDb. A test then opens the editor, looks a bill up by invoice number, changes quantity or
 * payment cells in its grids and presses save. The first test reaches the editor through the
 * billing screen's button as a modal dialog; the others open Billedit themselves through OpenBill.
 * A saved edit is expected to set the bill back to pending for the sync, and a refused one to
 * leave it synched.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PointOfSales;
using Xunit;

namespace PosTests
{
    /// <summary>
    /// Bill edit (Billedit), opened by Form1's bill edit button, on bills saved in the shape Form1.print_insert writes
    /// them (product_billdetail, billed_product, payments_details), here already sent by the sync.
    /// </summary>
    public class BillEditTests
    {
        /// <summary>
        /// The bill number fills both bill_id and in_no, the mode fills mop and final_mop, and the
        /// total fills total_amount, paid_amt and total_paid_amount, so a bill starts fully paid,
        /// closed and synched. Invariant culture keeps a dot as the decimal point whatever the
        /// thread culture, since the numbers go into SQL text.
        /// </summary>
        static string Bill(int billId, string invoice, string mop, double total, double cash, double card) =>
            "INSERT INTO product_billdetail(bill_id,in_no,invoice_no,invoice_date,invoice_time,total_basic_price,basic_aft_disc,tax_aft_disc,total_amount,paid_amt,total_paid_amount,mop,final_mop,multi_cash,multi_card,multi_paytm,status,branch,re_print,sync_status,user_id) " +
            string.Format(CultureInfo.InvariantCulture, "VALUES({0},{0},'{1}','2026-12-13','04:10 PM',0,0,0,{3},{3},{3},'{2}','{2}',{4},{5},0,'closed','Jayanagar',1,'synched',1)", billId, invoice, mop, total, cash, card);

        /// <summary>
        /// Arguments map by position: {3} the rate fills basic_rate and basic_price, {5} the tax
        /// rate goes to tax_percentage, half of it ({7}) fills sgst_tax and cgst_tax, and {6} fills
        /// both per-unit base amounts. Price is left for SQLite to multiply, e.g. rate 20 and
        /// quantity 3 give 60; the line totals are not written here.
        /// </summary>
        static string Line(int billId, int prId, string name, double rate, double qty, double tax, double unitHalfTax, double discPer) =>
            "INSERT INTO billed_product(cat_name,product_name,hsn_code,uom,basic_rate,tax_percentage,sgst_tax,sgst_base_tax_amt,cgst_tax,cgst_base_tax_amt,basic_price,pc_qty,quantity,price,disc_per,bill_status,sd_status,bill_id,pr_id,sales_type) " +
            string.Format(CultureInfo.InvariantCulture, "VALUES(1,'{2}','1905','PCS',{3},{5},{7},{6},{7},{6},{3},1,{4},{3}*{4},{8},'closed','no',{0},{1},'paid')", billId, prId, name, rate, qty, tax, unitHalfTax, tax / 2, discPer);

        /// <summary>
        /// One payments_details row per payment mode; a split bill needs one call per part, as the
        /// multi-payment test makes for cash and card.
        /// </summary>
        static string Payment(int billId, string type, double amount) =>
            string.Format(CultureInfo.InvariantCulture, "INSERT INTO payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status) VALUES('2026-12-13','{1}',{2},'Jayanagar',{0},1,'synched')", billId, type, amount);

        /// <summary>
        /// Only the stock matters here: the tests read product_stock back to see how an edit moves
        /// it.
        /// </summary>
        static string Product(int prId, double stock) => $"INSERT INTO product(pr_id,product_name,product_stock) VALUES({prId},'p{prId}',{stock})";

        /// <summary>
        /// Controls.Find searches the whole control tree; an unknown name leaves the array empty,
        /// and [0] then throws IndexOutOfRangeException, which fails the test.
        /// </summary>
        static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        static DataGridView Grid(Form form, string name) => (DataGridView)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Show rather than ShowDialog keeps the test running while the editor is open. The invoice
        /// number is typed before find so that the grids load that bill.
        /// </summary>
        static Form OpenBill(string invoice)
        {
            Billedit edit = new Billedit();
            edit.Show();
            edit.Controls.Find("invoice_box", true)[0].Text = invoice;
            Click(edit, "find_button");
            return edit;
        }

        static object Value(string sql) => TestDb.Scalar(sql);

        [Fact]
        public void The_bill_edit_button_changes_a_saved_bill_and_reprints_it()
        {
            // Signs in through the login form so the billing form is open; its bill edit button is
            // what this test presses.
            LoginForm login = SignInTests.OpenSignIn();
            SignInTests.SignIn(login, "ravi", "ravi123");
            Form billing = Application.OpenForms["Form1"];
            // A CASH bill of one VEG PUFF (20 + 0.5 + 0.5 tax a unit) and one PLUM CAKE (400 + 5%): 441.
            TestDb.Execute(Bill(1, "JN2627000909", "CASH", 441, 0, 0));
            TestDb.Execute(Line(1, 1, "VEG PUFF", 20, 1, 5, 0.5, 0));
            TestDb.Execute(Line(1, 2, "PLUM CAKE", 400, 1, 5, 10, 0));
            TestDb.Execute(Payment(1, "CASH", 441));
            // One second of slack, so a receipt written right as the print starts still counts as
            // new.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            string failure = null;
            // Counts ticks with no editor found: at 100 ms a tick, a hundred give it about ten
            // seconds to appear.
            int ticks = 0;
            // The button opens the editor with ShowDialog: it is driven from a timer inside that dialog's loop.
            Timer timer = new Timer { Interval = 100 };
            // Runs on the UI thread while ShowDialog blocks the click below. Any exception is
            // stored in failure rather than thrown, since a throw inside a Tick handler would not
            // reach the test.
            timer.Tick += (s, e) =>
            {
                // Mono may still list the editors the other tests closed: the one wanted is the open dialog.
                Form edit = Application.OpenForms.OfType<Billedit>().FirstOrDefault(f => f.Modal && !f.IsDisposed);
                if (edit == null)
                {
                    if (++ticks > 100) { timer.Stop(); failure = "Billedit did not open"; }
                    return;
                }
                // Stopped before the steps run, so a later tick does not repeat them on the same
                // dialog.
                timer.Stop();
                try
                {
                    edit.Controls.Find("invoice_box", true)[0].Text = "JN2627000909";
                    Click(edit, "find_button");
                    // Row 0 is the VEG PUFF line: 3 units at 21 make 63, and with the cake's 420
                    // the bill becomes 483.
                    Grid(edit, "bill_grid").Rows[0].Cells["quantity"].Value = "3";
                    Click(edit, "save_button");
                    Click(edit, "reprint_button");
                }
                catch (Exception ex) { failure = ex.ToString(); }
                // Closing the dialog ends ShowDialog, so the button click below returns and the
                // asserts can run.
                edit.Close();
            };
            timer.Start();
            ((Button)billing.Controls.Find("button18", true)[0]).PerformClick();
            timer.Dispose();
            billing.Close();

            // Checked first, so a failure shows the error text the handler caught.
            Assert.Null(failure);
            Assert.Equal(3.0, Value("select quantity from billed_product where bill_id=1 and pr_id=1"));
            Assert.Equal(483.0, Value("select total_amount from product_billdetail where bill_id=1"));
            Assert.Equal("pending", Value("select sync_status from product_billdetail where bill_id=1"));
            // The reprint goes to the default printer (CUPS-PDF): a new PDF holds the changed bill.
            string receipt = Ui.PrintedSince(start, "JN2627000909");
            // Name, rate, quantity and amount of the changed line, separated by one or more
            // blanks.
            Assert.Matches(@"VEG PUFF +20 +3 +60", receipt);
            Assert.Matches(@"Grand Total:? +483", receipt);
        }

        [Fact]
        public void Changed_quantities_give_the_lines_and_the_bill_new_totals_marked_for_the_sync()
        {
            // Tax from the per-unit amounts (VEG PUFF), a 10% discounted line taxed on what is left (PLUM CAKE) and an
            // untaxed line; the bill total rounds half away from zero.
            TestDb.Create(Bill(1, "JN2627000001", "CASH", 442, 0, 0),
                Line(1, 1, "VEG PUFF", 20, 1, 5, 0.5, 0), Line(1, 2, "PLUM CAKE", 400, 1, 5, 0, 10), Line(1, 3, "ADVANCE", 1, 1, 0, 0, 0),
                Payment(1, "CASH", 442), Product(1, 99), Product(2, 9), Product(3, 0));
            // An invoice with no bill behind it: the test expects a message and save left
            // disabled.
            Form edit = OpenBill("JN2627000002");
            Assert.NotEqual("", edit.Controls.Find("message_label", true)[0].Text);
            Assert.False(edit.Controls.Find("save_button", true)[0].Enabled);
            edit.Controls.Find("invoice_box", true)[0].Text = "JN2627000001";
            Click(edit, "find_button");
            DataGridView lines = Grid(edit, "bill_grid");
            // Worked total: VEG PUFF to 3 (60 + 3 tax = 63), PLUM CAKE to 2 (800 less 10% = 720, +
            // 5% = 756), ADVANCE to 1.5 untaxed; 820.5 rounds to 821.
            lines.Rows[0].Cells["quantity"].Value = "3";
            lines.Rows[1].Cells["quantity"].Value = "2";
            lines.Rows[2].Cells["quantity"].Value = "1.5";
            // The payment grid follows the edit before save: the single cash row already carries
            // 821.
            Assert.Equal(821.0, Grid(edit, "payment_grid").Rows[0].Cells["multi_payment"].Value);
            Click(edit, "save_button");
            edit.Close();

            // Replace strips the .0 that SQLite writes on whole reals in the concatenation, on
            // every field but the last.
            Assert.Equal("3|60|0|60|1.5|1.5|3|63|running", Value("select quantity||'|'||price||'|'||disc_amount||'|'||item_taxable_amt||'|'||sgst_tax_amount||'|'||cgst_tax_amount||'|'||item_tax_amt||'|'||total_price||'|'||sd_status from billed_product where pr_id=1").ToString().Replace(".0|", "|"));
            Assert.Equal("2|800|80|720|18|18|36|756|running", Value("select quantity||'|'||price||'|'||disc_amount||'|'||item_taxable_amt||'|'||sgst_tax_amount||'|'||cgst_tax_amount||'|'||item_tax_amt||'|'||total_price||'|'||sd_status from billed_product where pr_id=2").ToString().Replace(".0|", "|"));
            Assert.Equal("1.5|1.5|0|1.5", Value("select quantity||'|'||item_taxable_amt||'|'||item_tax_amt||'|'||total_price from billed_product where pr_id=3").ToString().Replace(".0|", "|"));
            // Basic 60 + 800 + 1.5 = 861.5, less the 80 discount = 781.5, tax 3 + 36 = 39;
            // edit_date is today's date in ISO form.
            Assert.Equal("861.5|80|781.5|39|821|821|821|pending|" + DateTime.Now.ToString("yyyy-MM-dd"),
                Value("select total_basic_price||'|'||disc_total_amt||'|'||basic_aft_disc||'|'||tax_aft_disc||'|'||total_amount||'|'||paid_amt||'|'||total_paid_amount||'|'||sync_status||'|'||edit_date from product_billdetail").ToString().Replace(".0|", "|"));
            Assert.Equal("821.0|pending", Value("select multi_payment||'|'||payment_status from payments_details"));
            // Stock follows the change of quantity: VEG PUFF 2 more sold, PLUM CAKE 1 more.
            Assert.Equal(97.0, Value("select product_stock from product where pr_id=1"));
            Assert.Equal(8.0, Value("select product_stock from product where pr_id=2"));
        }

        [Fact]
        public void A_line_set_to_nought_leaves_the_bill_and_gives_its_stock_back()
        {
            // VEG PUFF 2 at 21 (42) plus the cake's 420 make 462; stock starts at 98 so that
            // giving back 2 reaches 100.
            TestDb.Create(Bill(1, "JN2627000001", "CASH", 462, 0, 0),
                Line(1, 1, "VEG PUFF", 20, 2, 5, 0.5, 0), Line(1, 2, "PLUM CAKE", 400, 1, 5, 10, 0),
                Payment(1, "CASH", 462), Product(1, 98), Product(2, 9));
            Form edit = OpenBill("JN2627000001");
            Grid(edit, "bill_grid").Rows[0].Cells["quantity"].Value = "0";
            Click(edit, "save_button");
            // Finding again reloads the bill from the database, so the grid shows what the save
            // wrote.
            Click(edit, "find_button");
            Assert.Equal(new[] { "PLUM CAKE" }, Grid(edit, "bill_grid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["product_name"].Value));
            edit.Close();

            // The row stays (the sync overwrites the head office's copy by bill_pr_id) with nothing on it and no product.
            Assert.Equal("0.0|0.0|0|running", Value("select quantity||'|'||total_price||'|'||pr_id||'|'||sd_status from billed_product where bill_pr_id=1"));
            Assert.Equal(420.0, Value("select total_amount from product_billdetail"));
            Assert.Equal(100.0, Value("select product_stock from product where pr_id=1"));
        }

        [Fact]
        public void A_multi_payment_bill_is_saved_only_when_its_split_adds_up_to_the_new_total()
        {
            // A split of 241 cash + 200 card = 441.
            TestDb.Create(Bill(1, "JN2627000001", "MULTI", 441, 241, 200),
                Line(1, 1, "VEG PUFF", 20, 1, 5, 0.5, 0), Line(1, 2, "PLUM CAKE", 400, 1, 5, 10, 0),
                Payment(1, "CASH", 241), Payment(1, "CARD", 200), Product(1, 99), Product(2, 9));
            Form edit = OpenBill("JN2627000001");
            // Two cakes raise the total to 21 + 840 = 861, which the 441 split no longer covers.
            Grid(edit, "bill_grid").Rows[1].Cells["quantity"].Value = "2";
            Click(edit, "save_button");
            // The refusal names the new total, and the line and the sync status stay as they were.
            Assert.Contains("861", edit.Controls.Find("message_label", true)[0].Text);
            Assert.Equal(1.0, Value("select quantity from billed_product where pr_id=2"));
            Assert.Equal("synched", Value("select sync_status from product_billdetail"));

            // Cash 661 with card 200 makes 861, so this save goes through.
            Grid(edit, "payment_grid").Rows[0].Cells["multi_payment"].Value = "661";
            Click(edit, "save_button");
            edit.Close();
            Assert.Equal("861.0|661.0|200.0|pending", Value("select total_amount||'|'||multi_cash||'|'||multi_card||'|'||sync_status from product_billdetail"));
            // Each payment row keeps its own amount and becomes pending.
            Assert.Equal("CASH 661.0 pending,CARD 200.0 pending", Value("select group_concat(payment_types||' '||multi_payment||' '||payment_status) from payments_details"));
        }
    }
}
