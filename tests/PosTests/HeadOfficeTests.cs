/*
 * Each test starts from FreshTill, which empties the outlet's bill and session tables on the
 * server and opens the sign-in screen. It then seeds local rows with Bill or server rows through
 * SignInTests.Server, signs in, and uses WaitFor until the background sync has moved the local
 * rows it watches. Bill writes a bill, its line and its payment under the same id in all three
 * tables, so ids must not repeat within a test. Server master rows a test changes or adds are put
 * back in finally, so later tests see the shared data unchanged.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PointOfSales;
using Xunit;

namespace PosTests
{
    /// <summary>
    /// The head office jobs as the program runs them from sign-in (SignInTests: primary till, stand-in rows pending):
    /// masters loaded, bills sent by Form1's background worker and then purged, sign-out with its SMS and day-end
    /// report (a failed print leaves the billing screen open). The stand-ins: MariaDB at POS_SERVER_HOST, the web
    /// stand-in whose SMS log is POS_SMS_LOG (default stubs/run/sms.log of this checkout).
    /// </summary>
    public class HeadOfficeTests
    {
        /// <summary>
        /// Taken once when the class loads, in the yyyy-MM-dd form the tables store; every seeded
        /// payment uses it, even when its bill gets another date.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

        /// <summary>A fresh till at its sign-in, the outlet's bill tables on the server emptied.</summary>
        static LoginForm FreshTill()
        {
            // Only these six server tables are cleared, so product and user master rows stay
            // shared between tests.
            foreach (string table in new[] { "product_billdetail1", "billed_product1", "payments_details1", "payment_track1", "login_track", "customer_phone_deatils" })
                SignInTests.Server("delete from " + table);
            return SignInTests.OpenSignIn();
        }

        /// <summary>A bill of today as billing leaves it: one line of VEG PUFF (category 1) and its payment.</summary>
        static void Bill(int id, string status, string sync, string lineStatus, string date = null)
        {
            // The id fills bill_id, bno, in_no and the invoice suffix, so bill 3 gets invoice JN3.
            TestDb.Execute("insert into product_billdetail(bill_id,bno,in_no,invoice_no,invoice_date,invoice_time,total_amount,total_paid_amount,mop,final_mop,status,branch,sync_status,user_id)" +
                " values (@id,@id,@id,'JN'||@id,@date,'10:15 AM',21,21,'CASH','CASH',@status,'Jayanagar',@sync,1)",
                new SQLiteParameter("@id", id), new SQLiteParameter("@date", date ?? Today), new SQLiteParameter("@status", status), new SQLiteParameter("@sync", sync));
            // The line's sd_status takes lineStatus: the tests pass running for lines still to
            // send and no for lines already sent.
            TestDb.Execute("insert into billed_product(bill_pr_id,cat_name,product_name,basic_rate,quantity,price,total_price,bill_status,sd_status,bill_id,pr_id,sales_type)" +
                " values (@id,1,'VEG PUFF',20,1,21,21,'closed',@line,@id,1,'paid')", new SQLiteParameter("@id", id), new SQLiteParameter("@line", lineStatus));
            // The payment starts as synched only when the bill is, so an already-sent bill has
            // nothing left to send.
            TestDb.Execute("insert into payments_details(payment_id,payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)" +
                " values (@id,@date,'CASH',21,'Jayanagar',@id,1,@pay,21)", new SQLiteParameter("@id", id), new SQLiteParameter("@date", Today),
                new SQLiteParameter("@pay", sync == "synched" ? "synched" : "pending"));
        }

        /// <summary>Runs the UI's messages until the condition holds (the workers' completion is posted to it).</summary>
        static void WaitFor(Func<bool> done, int seconds = 60)
        {
            // The condition is checked before each pass, so one that already holds returns at
            // once; otherwise messages are pumped every 200 ms until it holds or time runs out,
            // which is about 300 passes at the default 60 seconds.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done(); Thread.Sleep(200))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        static void SignIn(LoginForm login)
        {
            SignInTests.SignIn(login, "ravi", "ravi123");
            Assert.NotNull(Application.OpenForms["Form1"]);
        }

        static void Close(LoginForm login)
        {
            // The billing form is closed first, and only if it is open.
            Application.OpenForms["Form1"]?.Close();
            login.Close();
        }

        [Fact]
        public void A_product_changed_at_the_head_office_reaches_the_till_at_the_next_sign_in()
        {
            LoginForm login = FreshTill();
            SignIn(login);
            // The first sign-in brings the till up to date, so the change made next is what the
            // second sign-in must pull.
            Close(login);
            // Marking the row pending makes it due to be sent; after the pull the server marks it
            // updated.
            SignInTests.Server("update product set product_name='VEG PUFF SPECIAL', price=25, data_transfer='pending' where pr_id=1");
            try
            {
                login = new LoginForm();
                login.Show();
                SignIn(login);
                Assert.Equal("VEG PUFF SPECIAL", TestDb.Scalar("select product_name from product where pr_id=1"));
                // SQLite returns the price as a double, hence 25.0.
                Assert.Equal(25.0, TestDb.Scalar("select price from product where pr_id=1"));
                Assert.Equal("updated", SignInTests.Server("select data_transfer from product where pr_id=1"));
                Close(login);
            }
            finally
            {
                // Puts the name and price back for the tests that expect them.
                SignInTests.Server("update product set product_name='VEG PUFF', price=21 where pr_id=1");
            }
        }

        [Fact]
        public void Rows_of_another_branch_or_effective_later_stay_pending_at_the_head_office()
        {
            // Product 7 copies product 1 but belongs to another branch than the till's.
            SignInTests.Server("insert into product select 7,'HOSUR PUFF',hsn_code,product_no,product_code,uom,basic_rate,basic_tax_percent,basic_tax_amount,sgst_tax,sgst_tax_amount,cgst_tax,cgst_tax_amount,price,discount_perc,product_stock,product_status,pr_cat_id,'Hosur',token,tokengroup,social_order,sales_item_type,combination,product_type,qty_sales_type,stock_limit,sorting_order,product_image_path,data_transfer,effective_from,stock_status from product where pr_id=1");
            // User 3 copies user 1 but carries a far-future date, so it is not yet in effect.
            SignInTests.Server("insert into users select 3,'new@example.com','new123','newbie',mobile,roleId,isDeleted,createdBy,createdDtm,updatedBy,updatedDtm,branch,branch_id,santhe_branch,3,status,'2999-01-01',data_transfer from users where userId=1");
            try
            {
                LoginForm login = FreshTill();
                SignIn(login);
                Close(login);
                Assert.Equal(0L, TestDb.Scalar("select count(*) from product where pr_id=7"));
                Assert.Equal(0L, TestDb.Scalar("select count(*) from users where userId=3"));
                Assert.Equal("pending", SignInTests.Server("select data_transfer from product where pr_id=7"));
                Assert.Equal("pending", SignInTests.Server("select data_transfer from users where userId=3"));
                // The till keeps only its two existing users.
                Assert.Equal(2L, TestDb.Scalar("select count(*) from users"));
            }
            finally
            {
                SignInTests.Server("delete from product where pr_id=7");
                SignInTests.Server("delete from users where userId=3");
            }
        }

        [Fact]
        public void Pending_bills_their_lines_and_payments_reach_the_outlets_server_tables_at_sign_in()
        {
            LoginForm login = FreshTill();
            // A closed bill that has not been sent, with its line still running.
            Bill(1, "closed", "pending", "running");
            SignIn(login);
            // Waits on the local payment row, which is expected to read synched once the bill has
            // been sent.
            WaitFor(() => (string)TestDb.Scalar("select payment_status from payments_details where payment_id=1") == "synched");
            Close(login);
            Assert.Equal("synched", SignInTests.Server("select sync_status from product_billdetail1 where bill_id=1"));
            Assert.Equal("synched", TestDb.Scalar("select sync_status from product_billdetail where bill_id=1"));
            // A sent line reads no in sd_status on both the server and the till.
            Assert.Equal("VEG PUFF", SignInTests.Server("select product_name from billed_product1 where bill_id=1 and sd_status='no'"));
            Assert.Equal("no", TestDb.Scalar("select sd_status from billed_product where bill_id=1"));
            Assert.Equal(21.0, SignInTests.Server("select multi_payment from payments_details1 where bill_id=1 and payment_status='synched'"));
        }

        [Fact]
        public void A_bill_with_an_unreadable_time_or_a_part_rupee_payment_does_not_hold_back_the_next_ones()
        {
            LoginForm login = FreshTill();
            Bill(1, "closed", "pending", "running");
            Bill(2, "closed", "pending", "running");
            Bill(3, "closed", "pending", "running");
            Bill(4, "closed", "pending", "running");
            // Bill 1 gets an unreadable invoice time, and its payment gets a part-rupee amount of
            // 10.5.
            TestDb.Execute("update product_billdetail set invoice_time='x' where bill_id=1");
            TestDb.Execute("update payments_details set multi_payment=10.5 where payment_id=1");
            // Remarks longer than the server keeps: that bill alone stays behind.
            TestDb.Execute("update product_billdetail set remarks=@r where bill_id=3", new SQLiteParameter("@r", new string('x', 250)));
            SignIn(login);
            // Bill 4, the last one inserted, is the one waited on; the checks below find bills 1,
            // 2 and 4 on the server and only bill 3 still pending.
            WaitFor(() => (string)TestDb.Scalar("select payment_status from payments_details where payment_id=4") == "synched");
            Close(login);
            // The unreadable time reaches the server as 0 in the datetime column instead of
            // holding the bill back.
            Assert.Equal("0", SignInTests.Server("select datetime from product_billdetail1 where bill_id=1"));
            Assert.Equal("synched", SignInTests.Server("select sync_status from product_billdetail1 where bill_id=2"));
            Assert.Equal("synched", SignInTests.Server("select sync_status from product_billdetail1 where bill_id=4"));
            Assert.Equal("pending", TestDb.Scalar("select sync_status from product_billdetail where bill_id=3"));
            Assert.Equal("Add", SignInTests.Server("select status from payment_track1 where paytrack_id=1"));
        }

        [Fact]
        public void Open_bills_are_sent_as_waiting_and_rows_already_synched_are_not_sent_again()
        {
            LoginForm login = FreshTill();
            // Bill 1 is still open (status pending); bill 2 is closed and already sent, with its
            // line at no.
            Bill(1, "pending", "pending", "running");
            Bill(2, "closed", "synched", "no");
            SignIn(login);
            WaitFor(() => (string)TestDb.Scalar("select payment_status from payments_details where payment_id=1") == "synched");
            Close(login);
            Assert.Equal("Waiting", SignInTests.Server("select sync_status from product_billdetail1 where bill_id=1"));
            Assert.Equal("Waiting", TestDb.Scalar("select sync_status from product_billdetail where bill_id=1"));
            Assert.Equal(0L, SignInTests.Server("select count(*) from product_billdetail1 where bill_id=2"));
            Assert.Equal(0L, SignInTests.Server("select count(*) from billed_product1 where bill_id=2"));
            Assert.Equal(0L, SignInTests.Server("select count(*) from payments_details1 where bill_id=2"));
        }

        [Fact]
        public void After_sending_the_till_keeps_the_newest_ten_synched_bills_and_every_unsent_one()
        {
            LoginForm login = FreshTill();
            // Bill n is dated n - 13 days from today, so bill 1 is 12 days old and bill 13 is
            // today's.
            for (int id = 1; id <= 13; id++)
                Bill(id, "closed", "pending", "running", DateTime.Now.AddDays(id - 13).ToString("yyyy-MM-dd"));
            // Bill 14 is open and older than all the others, which shows that age alone does not
            // purge an open bill.
            Bill(14, "pending", "pending", "running", DateTime.Now.AddDays(-20).ToString("yyyy-MM-dd"));
            SignIn(login);
            // The purge leaves 11 bills: the ten newest synched ones, 4 to 13, plus the open bill
            // 14. Bills 1 to 3 go with their lines and payments, while all 14 stay on the server.
            WaitFor(() => (long)TestDb.Scalar("select count(*) from product_billdetail") == 11);
            Close(login);
            Assert.Equal(14L, SignInTests.Server("select count(*) from product_billdetail1"));
            Assert.Equal("4,5,6,7,8,9,10,11,12,13,14", string.Join(",", Enumerable.Range(1, 14).Where(id => (long)TestDb.Scalar("select count(*) from product_billdetail where bill_id=" + id) == 1)));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from billed_product where bill_id<=3"));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from payments_details where bill_id<=3"));
            Assert.Equal(11L, TestDb.Scalar("select count(*) from billed_product"));
        }

        [Fact]
        public void Signing_out_closes_the_session_at_the_head_office_texts_the_sales_prints_the_day_end_report_and_ends()
        {
            // Texts sent at sign-out are read back from this log: POS_SMS_LOG if it is set,
            // otherwise the default path under the checkout.
            string smsLog = Environment.GetEnvironmentVariable("POS_SMS_LOG") ?? Path.Combine(TestDb.RepoRoot, "stubs", "run", "sms.log");
            LoginForm login = FreshTill();
            SignIn(login);
            // A sale of this session, as billing leaves it.
            Bill(1, "closed", "pending", "running");
            // session_sales is set by reflection on PointOfSales.Class1 in LoginForm's assembly,
            // to the 21 of the bill just inserted, as billing would have left it.
            typeof(LoginForm).Assembly.GetType("PointOfSales.Class1").GetField("session_sales").SetValue(null, 21.0);
            Form billing = Application.OpenForms["Form1"];
            // Find searches all nested controls, and the parent filter keeps only the button17
            // inside tableLayoutPanel1; Single fails unless exactly one is found.
            Button signout = billing.Controls.Find("button17", true).OfType<Button>().Single(b => b.Parent.Name == "tableLayoutPanel1");
            DateTime since = DateTime.UtcNow;
            signout.PerformClick();

            // One click disposes both the billing form and the sign-in form.
            Assert.True(billing.IsDisposed);
            Assert.True(login.IsDisposed);
            // The local session row is removed, and the server's row for today's sign-out reads
            // synched.
            Assert.Equal(0L, TestDb.Scalar("select count(*) from login_track"));
            Assert.Equal("synched", SignInTests.Server("select login_status from login_track where user_id='1' and logout_date='" + Today + "'"));
            // The text carries the session's sales of 21, the bill number and the signed-in user's
            // name, and goes to the number the test looks for.
            Assert.Contains(File.ReadAllLines(smsLog), l => l.Contains("9000000000\t") && l.Contains("sales as of now : 21.") && l.Contains("log in bill no : 1.") && l.Contains("cashier is ravi"));
            string report = Ui.PrintedSince(since, "ITEM WISE REPORT");
            // The day-end report is matched with runs of spaces between columns, so only its
            // column widths may change.
            Assert.Matches(@"VEG PUFF +1 +21", report);
            Assert.Matches(@"CASH +21", report);
        }
    }
}
