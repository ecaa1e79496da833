/*
 * Signs a cashier in against the local SQLite users table and hands over to the billing form. On a
 * sign-in attempt, the primary till first refreshes the master tables through LoadMasters. A
 * parameterised lookup then matches name or e-mail plus password, and the user's row goes into
 * public static fields. The form writes a 'running' login_track row, notes the next bill number,
 * hides itself and shows Form1, closing itself when Form1 closes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using PointOfSales.functions1;

namespace PointOfSales
{
    /// <summary>
    /// The sign-in screen Program runs. A user of the local users table (filled from the head
    /// office by LoadMasters.loadusers) signs in with name or e-mail and password; the form then
    /// records the user's 'running' login_track row, which sign-out closes, and opens Form1.
    /// Closing Form1 closes this form and so ends the program.
    /// </summary>
    public class LoginForm : Form
    {
        /// <summary>
        /// Filled by each successful sign-in and kept until the next one. login_user_name holds the
        /// text as typed, which may be the e-mail, while user_name holds the table's name column.
        /// </summary>
        public static string branch_names, login_user_name, user_name, mobile;
        public static int user_id;

        private Label label1;
        private Label label2;
        private TextBox username_box;
        private TextBox password_box;
        private Button signin_button;
        private Label message_label;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.username_box = new TextBox();
            this.password_box = new TextBox();
            this.signin_button = new Button();
            this.message_label = new Label();
            this.SuspendLayout();

            this.label1.Location = new Point(30, 30);
            this.label1.Size = new Size(120, 25);
            this.label1.Text = "User name";

            this.username_box.Location = new Point(160, 27);
            this.username_box.Name = "username_box";
            this.username_box.Size = new Size(220, 25);

            this.label2.Location = new Point(30, 70);
            this.label2.Size = new Size(120, 25);
            this.label2.Text = "Password";

            this.password_box.Location = new Point(160, 67);
            this.password_box.Name = "password_box";
            this.password_box.Size = new Size(220, 25);
            this.password_box.UseSystemPasswordChar = true;

            this.signin_button.Location = new Point(160, 110);
            this.signin_button.Name = "signin_button";
            this.signin_button.Size = new Size(120, 35);
            this.signin_button.Text = "Sign in";
            this.signin_button.Click += new EventHandler(this.signin_button_Click);

            this.message_label.ForeColor = Color.Red;
            this.message_label.Location = new Point(30, 160);
            this.message_label.Name = "message_label";
            this.message_label.Size = new Size(350, 25);

            this.AcceptButton = this.signin_button;
            this.ClientSize = new Size(420, 200);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.username_box);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.password_box);
            this.Controls.Add(this.signin_button);
            this.Controls.Add(this.message_label);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sign in";
            this.ResumeLayout(false);
        }

        private void signin_button_Click(object sender, EventArgs e)
        {
            message_label.Text = "";
            // Only the user name is trimmed, so a password made only of spaces passes this check
            // and is compared as entered.
            if (username_box.Text.Trim() == "" || password_box.Text == "")
            {
                message_label.Text = "Enter the user name and the password";
                return;
            }
            // Only the primary till loads the masters (README); a loader that cannot reach the
            // server leaves the local tables as they are.
            if (ConfigurationManager.AppSettings["primary_system"] == Environment.MachineName)
            {
                // A throw in any loader skips the loaders after it. Sign-in then goes on with
                // whatever the local tables already hold.
                try
                {
                    using (LoadMasters masters = new LoadMasters())
                    {
                        masters.loadoutlets();
                        masters.loadappsetting();
                        masters.combination();
                        masters.loadusers();
                        masters.loadcategory();
                        masters.loadproducts();
                        masters.loadcredit();
                        masters.loadmaster();
                    }
                }
                catch { }
                // The loaders' Form1 filled outlet_details before loadoutlets ran; Form1 reads Rows[0].
                Class1.outlet_details.Clear();
            }
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                con.Open();
                DataTable dt = new DataTable();
                // The one @login value is tested against both e-mail and name.
                using (SQLiteCommand cmd = new SQLiteCommand("select userId,name,mobile,branch from users where (email=@login or name=@login) and password=@password", con))
                {
                    cmd.Parameters.AddWithValue("@login", username_box.Text.Trim());
                    cmd.Parameters.AddWithValue("@password", password_box.Text);
                    new SQLiteDataAdapter(cmd).Fill(dt);
                }
                // With no match, nothing is written and Form1 is not opened; the cashier can
                // retry.
                if (dt.Rows.Count == 0)
                {
                    message_label.Text = "Wrong user name or password";
                    return;
                }
                // Columns follow the select order: userId, name, mobile, branch. If several rows
                // match, only the first is used.
                user_id = Convert.ToInt32(dt.Rows[0][0]);
                user_name = dt.Rows[0][1].ToString();
                mobile = dt.Rows[0][2].ToString();
                branch_names = dt.Rows[0][3].ToString();
                login_user_name = username_box.Text.Trim();
                Advance_Credit_Order.Class1.userid = user_id;
                Advance_Credit_Order.Class1.branch = branch_names;
                using (SQLiteCommand cmd = new SQLiteCommand("insert into login_track (login_date,login_time,user_id,branch_name,login_status) values (@login_date,@login_time,@user_id,@branch_name,'running')", con))
                {
                    cmd.Parameters.AddWithValue("@login_date", DateTime.Now.ToString("yyyy-MM-dd"));
                    // The date is stored as text that sorts by day. The time uses a 12-hour clock,
                    // so 14:05 is stored as "02:05 PM".
                    cmd.Parameters.AddWithValue("@login_time", DateTime.Now.ToString("hh:mm tt"));
                    cmd.Parameters.AddWithValue("@user_id", user_id);
                    cmd.Parameters.AddWithValue("@branch_name", branch_names);
                    cmd.ExecuteNonQuery();
                }
                // The session's first bill, which the logout SMS reports beside the last one.
                using (SQLiteCommand cmd = new SQLiteCommand("select ifnull(max(bill_id),0)+1 from product_billdetail", con))
                    Class1.login_bill = Convert.ToInt32(cmd.ExecuteScalar());
            }
            // The form is hidden rather than closed while billing runs. The FormClosed handler
            // closes it once Form1 closes.
            Form1 billing = new Form1();
            billing.FormClosed += (s, args) => Close();
            Hide();
            billing.Show();
        }
    }
}
