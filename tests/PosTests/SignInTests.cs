using System;
using System.IO;
using System.Configuration;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using PointOfSales;
using Xunit;

namespace PosTests
{
    /// <summary>
    /// Sign-in through LoginForm as Program runs it, against the head office stand-in (stubs/headoffice) at
    /// POS_SERVER_HOST (default 127.0.0.1). This machine is made the primary till, so sign-in loads the masters; the
    /// stand-in's rows are set 'pending' again first, as the head office holds them for a till that has none.
    /// </summary>
    public class SignInTests
    {
        static readonly string HeadOffice = Environment.GetEnvironmentVariable("POS_SERVER_HOST") ?? "127.0.0.1";

        /// <summary>Runs SQL on the head office stand-in, giving the first value back.</summary>
        internal static object Server(string sql)
        {
            using (MySqlConnection server = new MySqlConnection("Database=pos_headoffice;Port=3306;Data Source=" + HeadOffice + ";User Id=pos;Password=pos_pass;SslMode=Required"))
            {
                server.Open();
                return new MySqlCommand(sql, server).ExecuteScalar();
            }
        }

        internal static LoginForm OpenSignIn(params string[] local)
        {
            foreach (string table in new[] { "application_setting", "outlet_deatils", "combination", "users", "product_category", "product", "credit_customer", "masters_creation" })
                Server("update " + table + " set data_transfer='pending'");
            // The screens load their images from the startup folder, here the test host's.
            foreach (string image in Directory.GetFiles(Path.Combine(TestDb.RepoRoot, "002_PointOfSales", "images")))
                if (!File.Exists(Path.Combine(Application.StartupPath, Path.GetFileName(image))))
                    File.Copy(image, Path.Combine(Application.StartupPath, Path.GetFileName(image)));
            TestDb.Create(local);
            TestDb.Execute("insert into outlet_deatils (outId,branch,server_db,server_user,server_password,server_port) values (1,@branch,'pos_headoffice','pos','pos_pass',@host)",
                new SQLiteParameter("@branch", "Jayanagar"), new SQLiteParameter("@host", HeadOffice));
            LoginForm login = new LoginForm();
            login.Show();
            return login;
        }

        /// <summary>Signs in as the primary till (this machine), then puts the test config's primary_system back.</summary>
        internal static void SignIn(Form login, string user, string password)
        {
            login.Controls.Find("username_box", true)[0].Text = user;
            login.Controls.Find("password_box", true)[0].Text = password;
            string primary = SetPrimarySystem(Environment.MachineName);
            try
            {
                ((Button)login.Controls.Find("signin_button", true)[0]).PerformClick();
            }
            finally
            {
                SetPrimarySystem(primary);
            }
        }

        /// <summary>
        /// Sets the appSetting in this process only. Mono builds ConfigurationManager.AppSettings afresh from its
        /// cached Configuration at each read and ignores RefreshSection, so the cached one is changed.
        /// </summary>
        static string SetPrimarySystem(string machine)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            string before = config.AppSettings.Settings["primary_system"].Value;
            config.AppSettings.Settings["primary_system"].Value = machine;
            return before;
        }

        [Fact]
        public void Signing_in_opens_the_billing_screen_with_the_head_offices_categories()
        {
            LoginForm login = OpenSignIn();
            SignIn(login, "ravi", "ravi123");

            Form billing = Application.OpenForms["Form1"];
            Assert.NotNull(billing);
            string[] categories = billing.Controls.Find("catdisplay", true)[0].Controls.Cast<Control>().Select(c => c.Text).ToArray();
            Assert.Contains(categories, c => c.Contains("BAKERY"));
            Assert.Contains(categories, c => c.Contains("BISCUITS"));
            Assert.Equal(1, LoginForm.user_id);
            Assert.Equal("running", TestDb.Scalar("select login_status from login_track where user_id=1"));
            billing.Close();
            Assert.True(login.IsDisposed);
        }

        [Fact]
        public void A_wrong_password_is_refused_and_the_sign_in_stays()
        {
            LoginForm login = OpenSignIn();
            SignIn(login, "ravi", "wrong");

            Assert.Null(Application.OpenForms["Form1"]);
            Assert.True(login.Visible);
            Assert.NotEqual("", login.Controls.Find("message_label", true)[0].Text);
            Assert.Equal(0L, TestDb.Scalar("select count(*) from login_track"));
            login.Close();
        }
    }
}
