/*
 * Builds the POS sidebar and payment panels from the JSON settings list and handles the sidebar's
 * actions. setting_load_sidesetting deserializes setting_list and sets module flags on the form
 * and on Class1. It creates the sidebar buttons and payment radio buttons and lays them out as
 * equal-share table rows or columns. The buttons are wired to the click handlers below. Signout
 * closes the user's login_track session in local SQLite, pushes pending session rows to the MySQL
 * server when it answers a ping, prints the day-end report and ends the process. The other
 * handlers first check Class1.IsConnected after Ping_server, and they read flags such as
 * advancetype and category_section that only the load method sets, so the load must run before any
 * of them is clicked.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.IO;
using System.Diagnostics;
using PointOfSales.functions1;
using Newtonsoft.Json;
using System.Web;

namespace PointOfSales
{
    public partial class Form1 : Form
    {

        //load dynamic setting values to side
        private void setting_load_sidesetting()
        {
            // Any exception stops the build at that point and is written to the error log. A missing icon file
            // makes Image.FromFile throw, and a null setting field makes ToString() throw, which
            // leaves the rest of the sidebar and payment panels unbuilt.
            try
            {
                // Clearing all three panels first lets this method run again without duplicating
                // controls; every panel is repopulated from the current setting_list.
                tableLayoutPanel1.Controls.Clear();
                tableLayoutPanel4.Controls.Clear();
                tableLayoutPanel9.Controls.Clear();
                // row counts Payment radio buttons and row1 counts Other_Payment ones; the two
                // counts later become the column counts of tableLayoutPanel4 and
                // tableLayoutPanel9.
                int row = 0;
                int row1 = 0;
                // setting_list is a JSON array string; each element becomes a Settings whose
                // setting_name, setting_type, setting_access and setting_title are compared as
                // text below.
                List<Settings> SetIngslist = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                // The checks below are separate ifs, not else-ifs, so one setting can both set a
                // flag by its name and add a control by its type; for example
                // ADVANCE_ORDER_MODULE_BUTTON with type General sets advancetype and also creates
                // advanceorderbutton. The order of the list decides the order of buttons in
                // tableLayoutPanel1.
                foreach (var item in SetIngslist)
                {
                    // Access "1" turns flagnc_module on, and any other access value, such as "0"
                    // or "2", turns it off; the flag keeps its earlier value only when the setting
                    // is absent from the list.
                    if (item.setting_name.ToString() == "NC_MODULE_POPUP")
                    {
                        if (item.setting_access.ToString() == "1")
                        {
                            flagnc_module = 1;
                        }
                        else
                        {
                            flagnc_module = 0;
                        }
                    }
                    // Same on/off rule for cashierno: only access "1" gives 1.
                    if (item.setting_name.ToString() == "SUPPLIER_OR_CASHIER_NO_INPUT")
                    {
                        if (item.setting_access.ToString() == "1")
                        {
                            cashierno = 1;
                        }
                        else
                        {
                            cashierno = 0;
                        }
                    }
                    // Three-way choice: "1" gives advancetype 1, which makes advance_orders_Click
                    // open Advance_credit; "2" gives 2, which opens advance_list; anything else
                    // gives 0, where that click opens nothing.
                    if (item.setting_name.ToString() == "ADVANCE_ORDER_MODULE_BUTTON")
                    {
                        if (item.setting_access.ToString() == "1")
                        {
                            advancetype = 1;
                        }
                        else if (item.setting_access.ToString() == "2")
                        {
                            advancetype = 2;
                        }
                        else
                        {
                            advancetype = 0;
                        }
                    }
                    // The presence of this setting alone sets category_section to 1;
                    // setting_access is not read, and this method never sets it back to 0. The
                    // value decides below whether the category row collapses, and it decides which
                    // branch billeidt_Click and other_orders_Click take.
                    if (item.setting_name.ToString() == "CATEGORY_SECTION_DISPLAY")
                    {
                        Class1.category_section = 1;
                    }
                    // Same on/off rule for Class1.receipt_print: only access "1" gives 1.
                    if (item.setting_name.ToString() == "SOCIAL_ORDER_RECIPT_PRINT")
                    {
                        if (item.setting_access.ToString() == "1")
                        {
                            Class1.receipt_print = 1;
                        }
                        else
                        {
                            Class1.receipt_print = 0;
                        }
                    }
                    // Like the category display, the presence of this setting alone sets
                    // PODUCT_DISP, and its access value is ignored.
                    if (item.setting_name.ToString() == "PRODUCT_DISP_DEFAULT/TOPSALES")
                    {
                        Class1.PODUCT_DISP = 1;
                    }
                    // General settings map to sidebar buttons in tableLayoutPanel1; a General
                    // setting whose name is not a case in this switch adds nothing.
                    if (item.setting_type.ToString() == "General")
                    {
                        switch (item.setting_name.ToString())
                        {
                            // Click handlers run in the order they are subscribed, so
                            // billeidt_Click runs first, then myBtn_GotFocus, then
                            // myBtn_LostFocus.
                            case "BILL_EDIT_BUTTON":
                                {
                                    billeditbutton = new Button();
                                    billeditbutton.BackColor = ColorTranslator.FromHtml("#FFFFF");
                                    billeditbutton.BackgroundImage = Image.FromFile(Application.StartupPath + "/bill_edit_ico.PNG");
                                    billeditbutton.BackgroundImageLayout = ImageLayout.Center;
                                    billeditbutton.FlatStyle = FlatStyle.Standard;
                                    billeditbutton.Name = "button18";
                                    tableLayoutPanel1.Controls.Add(billeditbutton);
                                    billeditbutton.Click += new EventHandler(billeidt_Click);
                                    billeditbutton.Click += new EventHandler(myBtn_GotFocus);
                                    billeditbutton.Click += new EventHandler(myBtn_LostFocus);

                                    break;
                                }
                            // The social order button starts the other-order flow through
                            // other_orders_Click, followed by the same two focus handlers.
                            case "SOCIAL_ORDER_BUTTON":
                                {
                                    socialorderbutton = new Button();
                                    socialorderbutton.BackColor = ColorTranslator.FromHtml("#FFFFF");
                                    socialorderbutton.BackgroundImage = Image.FromFile(Application.StartupPath + "/social_ico.PNG");
                                    socialorderbutton.BackgroundImageLayout = ImageLayout.Center;
                                    socialorderbutton.FlatStyle = FlatStyle.Standard;
                                    socialorderbutton.Name = "button37";
                                    tableLayoutPanel1.Controls.Add(socialorderbutton);
                                    socialorderbutton.Click += new EventHandler(other_orders_Click);
                                    socialorderbutton.Click += new EventHandler(myBtn_GotFocus);
                                    socialorderbutton.Click += new EventHandler(myBtn_LostFocus);
                                    break;
                                }
                            // This button gets only its own handler, with no focus handlers. What
                            // it opens depends on advancetype, which the name check above already
                            // set for this same item, so the value is current before the button
                            // exists.
                            case "ADVANCE_ORDER_MODULE_BUTTON":
                                {
                                    advanceorderbutton = new Button();
                                    advanceorderbutton.Name = "button19";
                                    advanceorderbutton.BackColor = ColorTranslator.FromHtml("#FFFFF");
                                    advanceorderbutton.BackgroundImage = Image.FromFile(Application.StartupPath + "/advance_ico.PNG");
                                    advanceorderbutton.BackgroundImageLayout = ImageLayout.Center;
                                    advanceorderbutton.FlatStyle = FlatStyle.Standard;
                                    tableLayoutPanel1.Controls.Add(advanceorderbutton);
                                    advanceorderbutton.Click += new EventHandler(advance_orders_Click);
                                    break;
                                }
                            // The santhe button starts disabled and records in
                            // Class1.flag_santhe_enabled that the module is present. It uses Image
                            // rather than BackgroundImage, so the BackgroundImageLayout set in the
                            // styling loop has no visible effect on it.
                            case "SANTHE_MODULE_BUTTON":
                                {
                                    santhebutton = new Button();
                                    santhebutton.Image = Image.FromFile(Application.StartupPath + "/santhe_ico.png");
                                    santhebutton.Enabled = false;
                                    santhebutton.Name = "santhe";
                                    tableLayoutPanel1.Controls.Add(santhebutton);
                                    santhebutton.Click += new EventHandler(santhe_Click);
                                    santhebutton.Click += new EventHandler(myBtn_GotFocus);
                                    santhebutton.Click += new EventHandler(myBtn_LostFocus);
                                    Class1.flag_santhe_enabled = 1;
                                    break;
                                }
                            // The accept and cancel buttons of the discount area are used here,
                            // not created, so they must already exist or the build stops in the
                            // catch. The discount button itself also starts disabled.
                            case "DISCOUNT_BUTTON":
                                {
                                    disc_acceptbutton.Enabled = false;
                                    discountcancelbutton.Enabled = false;

                                    discountbutton = new Button();
                                    discountbutton.BackColor = ColorTranslator.FromHtml("#FFFFF");
                                    discountbutton.BackgroundImage = Image.FromFile(Application.StartupPath + "/discount_ico.png");
                                    discountbutton.BackgroundImageLayout = ImageLayout.Center;
                                    discountbutton.FlatStyle = FlatStyle.Standard;
                                    discountbutton.Enabled = false;
                                    discountbutton.Name = "button20";
                                    tableLayoutPanel1.Controls.Add(discountbutton);
                                    discountbutton.Click += new EventHandler(discount_Click);
                                    discountbutton.Click += new EventHandler(myBtn_GotFocus);
                                    discountbutton.Click += new EventHandler(myBtn_LostFocus);
                                    break;
                                }
                        }
                    }
                    //payment method type
                    if (item.setting_type.ToString() == "Payment")
                    {
                        // btn is not declared in this method, so it is a member of the form; after
                        // the loop it refers to the last Payment radio button created. The
                        // Other_Payment branch declares its own local instead.
                        btn = new RadioButton();
                        // The radio button's Name is the setting name and its caption is the
                        // setting title.
                        btn.Name = item.setting_name.ToString();
                        btn.Text = item.setting_title.ToString();

                        // Unlike the sidebar icons, this background is optional: File.Exists
                        // guards it, so a missing Payment.PNG leaves a plain radio button instead
                        // of stopping the build.
                        if (File.Exists(Application.StartupPath + "/Payment.PNG"))
                        {
                            btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/Payment.PNG");
                            btn.BackgroundImageLayout = ImageLayout.Stretch;

                        }
                        // All Payment radio buttons share tableLayoutPanel4, so WinForms treats
                        // them as one group and checking one unchecks the others; the
                        // Other_Payment ones in tableLayoutPanel9 form a separate group.
                        tableLayoutPanel4.Controls.Add(btn);
                        btn.Click += new EventHandler(payment_Click);
                        btn.CheckedChanged += new EventHandler(payment_CheckedChanged);

                        row = row + 1;
                    }
                    // Other payment modes, which other_orders_Click brings to the front for social
                    // orders, follow the same pattern in tableLayoutPanel9 with their own handlers
                    // and an optional social_payment.PNG background.
                    if (item.setting_type.ToString() == "Other_Payment")
                    {
                        RadioButton btn = new RadioButton();
                        btn.Name = item.setting_name.ToString();
                        btn.Text = item.setting_title.ToString();

                        if (File.Exists(Application.StartupPath + "/social_payment.PNG"))
                        {
                            btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/social_payment.PNG");
                            btn.BackgroundImageLayout = ImageLayout.Stretch;

                        }
                        tableLayoutPanel9.Controls.Add(btn);
                        btn.Click += new EventHandler(othrer_payment_Click);
                        btn.CheckedChanged += new EventHandler(other_CheckedChanged);
                        row1 = row1 + 1;
                    }

                    // Access "1" or "2" is copied to Class1.tokenflag; any other value leaves the
                    // previous tokenflag unchanged, unlike the on/off flags above.
                    if(item.setting_name.ToString() == "TOKEN")
                    {
                        if (item.setting_access.ToString() == "1")
                        {
                            Class1.tokenflag = 1;
                        }
                        else if(item.setting_access.ToString() == "2")
                        {
                            Class1.tokenflag = 2;
                        }

                    }
                    // The presence of this setting alone sets product_pic; access is not read.
                    if (item.setting_name.ToString() == "PRODUCT_IMAGE_DISPALY")
                    {
                        Class1.product_pic = 1;
                    }

                }
                // When category_section is still 0, the third row of maintableLayout (index 2) is
                // set to 0 percent height so the category strip takes no space.
                if (Class1.category_section == 0)
                {
                    maintableLayout.RowStyles[2].SizeType = SizeType.Percent;
                    maintableLayout.RowStyles[2].Height = 0F;
                }
                // Signout, refresh and print are added after the loop on every completed build, so
                // they always end the sidebar in that order and the panel holds at least three
                // buttons. This keeps the row division below from dividing by zero.
                sigoutbutton = new System.Windows.Forms.Button(); sigoutbutton.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/logout.png");
                sigoutbutton.Name = "button17";
                tableLayoutPanel1.Controls.Add(sigoutbutton);
                sigoutbutton.Click += new EventHandler(signout_Click);

                // Refresh starts disabled; other_orders_Click enables it when a social order
                // begins.
                refreshbutton = new Button();
                refreshbutton.BackColor = ColorTranslator.FromHtml("#FFFFF");
                refreshbutton.BackgroundImage = Image.FromFile(Application.StartupPath + "/refresh_ico.PNG");
                refreshbutton.BackgroundImageLayout = ImageLayout.Center;
                refreshbutton.FlatStyle = FlatStyle.Standard;
                refreshbutton.Enabled = false;
                refreshbutton.Name = "refresh_button";
                tableLayoutPanel1.Controls.Add(refreshbutton);
                refreshbutton.Click += new EventHandler(refresh_Click);
                refreshbutton.Click += new EventHandler(myBtn_LostFocus);

                //print button
                printbuttons = new Button();
                // The dark background set here does not last: the styling loop below paints every
                // Button in the panel white. Print starts disabled, and other_orders_Click keeps
                // it disabled.
                printbuttons.TextAlign = ContentAlignment.BottomRight;
                printbuttons.ForeColor = Color.DarkGreen;
                printbuttons.BackColor = ColorTranslator.FromHtml("#272324");
                printbuttons.BackgroundImage = Image.FromFile(Application.StartupPath + "/printer_ico.PNG");
                printbuttons.BackgroundImageLayout = ImageLayout.Center;
                printbuttons.FlatStyle = FlatStyle.Standard;
                printbuttons.Enabled = false;
                printbuttons.Name = "print_button";
                tableLayoutPanel1.Controls.Add(printbuttons);
                printbuttons.Click += new EventHandler(print_Click);


                tableLayoutPanel1.Anchor =  AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // col is fixed at 1, so rowss equals the number of controls and each gets its own
                // row with an equal percentage. For example, five setting buttons plus signout,
                // refresh and print make 8 rows of 100 / 8 = 12 percent by integer division; equal
                // values still give equal heights.
                int col = 1;
                int rowss = tableLayoutPanel1.Controls.Count / col;
                tableLayoutPanel1.ColumnCount = col;
                tableLayoutPanel1.RowCount = rowss;
                tableLayoutPanel1.ColumnStyles.Clear();
                tableLayoutPanel1.RowStyles.Clear();
                tableLayoutPanel1.Dock = DockStyle.Fill;
                for (int i = 0; i < col; i++)
                {
                    tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / col));
                }
                for (int i = 0; i < rowss; i++)
                {
                    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / rowss));
                }
                // Every Button in the sidebar is styled alike. The font is set to Georgia 14 and
                // then replaced by the same family at 11 points, so 11 is what shows. Background
                // and foreground both become white, margins become zero, and Dock Fill makes each
                // button fill its row cell.
                foreach (Button myBtn in tableLayoutPanel1.Controls.OfType<Button>())
                {
                    myBtn.Font = new System.Drawing.Font("Georgia", 14F);
                    myBtn.Margin = new Padding(0, 0, 0, 0);
                    myBtn.BackColor = ColorTranslator.FromHtml("#ffffff");
                    myBtn.ForeColor = ColorTranslator.FromHtml("#ffffff");
                    myBtn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    var minfontSize = 11;
                    myBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    myBtn.Font = new Font(myBtn.Font.FontFamily, minfontSize);
                    myBtn.Text.ToUpper();
                    myBtn.Dock = DockStyle.Fill;
                    myBtn.BackgroundImageLayout = ImageLayout.Center;

                }

                //payment
                if (row > 0)
                {
                    // j equals row, so jj = row / row is always 1: the payment radios sit in a
                    // single row with one column each. For example, 3 payment modes give 3 columns
                    // of 100 / 3 = 33 percent. The row > 0 guard avoids dividing by zero when no
                    // Payment setting exists.
                    int j = row;
                    int jj = row / j;
                    tableLayoutPanel4.ColumnCount = j;
                    tableLayoutPanel4.RowCount = jj;
                    tableLayoutPanel4.ColumnStyles.Clear();
                    tableLayoutPanel4.RowStyles.Clear();
                    tableLayoutPanel4.Dock = DockStyle.Fill;

                    for (int i = 0; i < j; i++)
                    {
                        tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / j));
                    }
                    for (int i = 0; i < jj; i++)
                    {
                        tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / jj));
                    }
                }
                // Every payment radio starts disabled and bold, with its caption centred and its
                // check mark placed at the bottom centre.
                foreach (RadioButton myBtn in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {

                    myBtn.Enabled = false;
                    myBtn.TextAlign = ContentAlignment.MiddleCenter;
                    myBtn.Font = new Font("Sitka Small", 11F, FontStyle.Bold);
                    myBtn.ForeColor = ColorTranslator.FromHtml("#800020");
                    myBtn.AutoSize = true;
                    myBtn.CheckAlign = ContentAlignment.BottomCenter;

                    myBtn.Text.ToUpper();
                    myBtn.Dock = DockStyle.Fill;
                }
                //payment done

                //other payment
                if (row1 > 0)
                {
                    // Same single-row layout for Other_Payment: jj1 is always 1, and the row1
                    // guard avoids division by zero.
                    int j1 = row1;
                    int jj1 = row1 / j1;
                    tableLayoutPanel9.ColumnCount = j1;
                    tableLayoutPanel9.RowCount = jj1;
                    tableLayoutPanel9.ColumnStyles.Clear();
                    tableLayoutPanel9.RowStyles.Clear();
                    tableLayoutPanel9.Dock = DockStyle.Fill;

                    for (int i = 0; i < j1; i++)
                    {
                        tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / j1));
                    }
                    for (int i = 0; i < jj1; i++)
                    {
                        tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / jj1));
                    }
                }
                // Other payment radios also start disabled; they differ from the payment ones by a
                // flat style and by keeping the default check mark position.
                foreach (RadioButton myBtn in tableLayoutPanel9.Controls.OfType<RadioButton>())
                {

                    myBtn.Enabled = false;
                    myBtn.TextAlign = ContentAlignment.MiddleCenter;
                    myBtn.Font = new Font("Sitka Small", 11F, FontStyle.Bold);
                    myBtn.FlatStyle = FlatStyle.Flat;
                    myBtn.ForeColor = ColorTranslator.FromHtml("#800020");
                    myBtn.TextAlign = ContentAlignment.MiddleCenter;

                    myBtn.Text.ToUpper();
                    myBtn.Dock = DockStyle.Fill;
                }

                //other payment
            }
            catch (Exception ex)
            {
                // File.AppendText creates ErrorLog.txt when it is missing, so this one call covers
                // both cases that signout_Click's catch handles separately. Each entry joins the
                // exception text, local time, method name and machine name, with no separator
                // before the machine name.
                using (StreamWriter sw = File.AppendText(Application.StartupPath + @"/ErrorLog.txt"))
                {
                    sw.WriteLine(ex.ToString() + "-" + System.DateTime.Now.ToString() + "-setting_load_sidesetting" + SystemInformation.ComputerName.ToString());
                }
                // Controls built before the failing setting remain in the panels; the user sees
                // only this general message.
                MessageBox.Show("Some settings could not be loaded. Please check the settings and icon files.");
            }
        }

        //signout fn
        public void signout_Click(object sender, EventArgs e)
        {
            try
            {
                // The label is placed near the middle using its default size, because AutoSize is
                // applied only after Left and Top are computed. It is then raised above the other
                // controls.
                Label loadingLabel = new Label();
                loadingLabel.Text = "Logging Out...Please wait...";
                loadingLabel.Left = (ClientSize.Width - loadingLabel.Size.Width) / 2 - 10;
                loadingLabel.Top = (ClientSize.Height - loadingLabel.Size.Height) / 2 - 10;
                loadingLabel.AutoSize = true;
                loadingLabel.Font = new Font("Calibri", 18F);
                loadingLabel.ForeColor = Color.Red;
                loadingLabel.Padding = new Padding(6);
                this.Controls.Add(loadingLabel);
                loadingLabel.BringToFront();

                // flag gates the kill-and-close step. It becomes 1 both after a completed sync and
                // when the server cannot be reached, so an offline logout still finishes and its
                // session rows stay pending for a later sync.
                int flag = 0;
                // Times use a 12-hour clock with AM/PM and dates use year-month-day; a quarter
                // past two in the afternoon becomes "02:15 PM".
                string time = System.DateTime.Now.ToString("hh:mm tt");
                string date = System.DateTime.Now.ToString("yyyy-MM-dd");
                // One SQLite connection stays open for the whole method, because the sync below
                // both reads and updates local rows through it.
                using (SQLiteConnection con1sql = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    con1sql.Close();
                    con1sql.Open();
                    // Only this user's rows still marked 'running' are closed: they get the logout
                    // date and time and become 'pending', which is the state the sync below looks
                    // for. Rows of other users are not touched.
                    using (SQLiteCommand cmd = new SQLiteCommand("update login_track set logout_date=@logout_date, logout_time=@logout_time,login_status=@status where (user_id=@user_id and login_status='running')", con1sql))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@logout_date", date));
                        cmd.Parameters.Add(new SQLiteParameter("@logout_time", time));
                        cmd.Parameters.Add(new SQLiteParameter("@status", "pending"));
                        cmd.Parameters.Add(new SQLiteParameter("@user_id", getuserid.ToString()));
                        cmd.ExecuteNonQuery();
                    }
                    //send logout sms
                    if (logoutsms == "1")
                    {
                        try
                        {
                            Functions functionss = new Functions();
                            functionss.logout_sms_trigger();
                        }
                        catch(Exception ex)
                        {

                        }
                    }
                    //sync pending login records to server
                    Ping myPing = new Ping();
                    // server_db_host is used as the host name, both for the ping and as Data
                    // Source below. The port is fixed at 3306 in the connection string. If the
                    // host cannot be resolved, Send throws, so flag stays 0 and the outer catch
                    // logs the error.
                    if (NetworkInterface.GetIsNetworkAvailable() && myPing.Send(server_db_host).Status == IPStatus.Success)
                    {
                        // The connection string is assembled from the form's server_* values, each
                        // in single quotes. With Connect Timeout at 60 seconds, a host that
                        // answers ping but whose database does not answer can hold the form for up
                        // to a minute before Open throws into the outer catch.
                        string conn1 = "Database='" + server_db_name + "';Port=" + "3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "';Password='" + server_db_password + "';SslMode=Preferred;Convert Zero Datetime=True; Connect Timeout=60";
                        MySqlConnection con1 = new MySqlConnection(conn1);
                        con1.Close();
                        con1.Open();

                        // Every pending row is read, whatever its user_id, so rows left pending by
                        // earlier offline logouts are pushed now too. The rows are copied into a
                        // DataTable first, so deleting them locally inside the loop does not
                        // disturb the iteration.
                        using (SQLiteCommand cmdd = new SQLiteCommand("SELECT * FROM login_track where login_status ='pending'", con1sql))
                        {
                            DataTable dtablelog = new DataTable();
                            SQLiteDataAdapter adap1log = new SQLiteDataAdapter(cmdd);
                            adap1log.Fill(dtablelog);

                            // Columns are read by position: 0 login_id, 1 login_date, 2
                            // login_time, 3 logout_date, 4 logout_time, 5 user_id, 6 branch_name,
                            // 7 login_status. The local table's column order must match this list.
                            for (int j = 0; j < dtablelog.Rows.Count; j++)
                            {
                                MySqlCommand cmd10 = con1.CreateCommand();
                                cmd10.CommandType = CommandType.Text;
                                cmd10.CommandText = "SELECT * FROM login_track  where login_id=@login_id";
                                cmd10.Parameters.Add(new MySqlParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                DataTable d1 = new DataTable();
                                MySqlDataAdapter adaps = new MySqlDataAdapter(cmd10);
                                adaps.Fill(d1);
                                // A server row with the same login_id is overwritten; otherwise a
                                // new row is inserted. Either way the same three steps follow:
                                // mark the local row synched, mark the server row synched, delete
                                // the local row.
                                if (d1.Rows.Count > 0)
                                {
                                    MySqlCommand cmd11 = con1.CreateCommand();
                                    cmd11.CommandType = CommandType.Text;
                                    // using update command because Id is the same,just want change the rest of record.
                                    cmd11.CommandText = @"update login_track set login_id=@login_id,login_date=@login_date,login_time=@login_time,logout_date=@logout_date,logout_time=@logout_time,user_id=@user_id,branch_name=@branch_name,login_status=@login_status where login_id=@login_id";
                                    cmd11.Parameters.Add(new MySqlParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@login_date", dtablelog.Rows[j][1].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@login_time", dtablelog.Rows[j][2].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@logout_date", dtablelog.Rows[j][3].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@logout_time", dtablelog.Rows[j][4].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@user_id", dtablelog.Rows[j][5].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@branch_name", dtablelog.Rows[j][6].ToString()));
                                    cmd11.Parameters.Add(new MySqlParameter("@login_status", dtablelog.Rows[j][7].ToString()));
                                    cmd11.ExecuteNonQuery();
                                    // The row reaches the server still marked 'pending'; these two
                                    // updates then mark it 'synched' on both sides before the
                                    // local copy goes.
                                    using (SQLiteCommand cmdupd = new SQLiteCommand("update login_track set login_status ='synched' where login_id = @login_id", con1sql))
                                    {
                                        cmdupd.Parameters.Add(new SQLiteParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                        cmdupd.ExecuteNonQuery();
                                    }
                                    MySqlCommand cmdupd1 = con1.CreateCommand();
                                    cmdupd1.CommandType = System.Data.CommandType.Text;
                                    cmdupd1.CommandText = "update login_track set login_status ='synched' where login_id = @login_id";
                                    cmdupd1.Parameters.Add(new MySqlParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                    cmdupd1.ExecuteNonQuery();
                                    // The delete matches both the id and the 'synched' status, so
                                    // it removes only the row just marked.
                                    using (SQLiteCommand cmd9 = new SQLiteCommand("delete from login_track where (login_status ='synched' and login_id = @login_id)", con1sql))
                                    {
                                        cmd9.Parameters.Add(new SQLiteParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                        cmd9.ExecuteNonQuery();
                                    }
                                }

                                else
                                {
                                    // The insert carries all eight columns, including login_id, so
                                    // the server row keeps the same id as the local one and a
                                    // later sync of that id takes the update branch.
                                    MySqlCommand cmd1 = con1.CreateCommand();
                                    cmd1.CommandType = CommandType.Text;
                                    cmd1.CommandText = "insert into login_track(login_id, login_date, login_time, logout_date, logout_time, user_id, branch_name, login_status) values (@login_id,@login_date,@login_time,@logout_date,@logout_time,@user_id,@branch_name,@login_status)";
                                    cmd1.Parameters.Add(new MySqlParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@login_date", dtablelog.Rows[j][1].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@login_time", dtablelog.Rows[j][2].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@logout_date", dtablelog.Rows[j][3].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@logout_time", dtablelog.Rows[j][4].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@user_id", dtablelog.Rows[j][5].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@branch_name", dtablelog.Rows[j][6].ToString()));
                                    cmd1.Parameters.Add(new MySqlParameter("@login_status", dtablelog.Rows[j][7].ToString()));
                                    cmd1.ExecuteNonQuery();
                                    using (SQLiteCommand cmdupd = new SQLiteCommand("update login_track set login_status ='synched' where login_id = @login_id", con1sql))
                                    {
                                        cmdupd.Parameters.Add(new SQLiteParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                        cmdupd.ExecuteNonQuery();
                                    }
                                    MySqlCommand cmdupd1 = con1.CreateCommand();
                                    cmdupd1.CommandType = System.Data.CommandType.Text;
                                    cmdupd1.CommandText = "update login_track set login_status ='synched' where login_id = @login_id";
                                    cmdupd1.Parameters.Add(new MySqlParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                    cmdupd1.ExecuteNonQuery();
                                    using (SQLiteCommand cmd9 = new SQLiteCommand("delete from login_track where (login_status ='synched' and login_id = @login_id)", con1sql))
                                    {
                                        cmd9.Parameters.Add(new SQLiteParameter("@login_id", dtablelog.Rows[j][0].ToString()));
                                        cmd9.ExecuteNonQuery();
                                    }
                                }
                            }

                            // flag is set only after every pending row has gone through. An
                            // exception in any row jumps to the catch with flag still 0; rows
                            // already handled are gone from the local table, and the rest remain
                            // pending.
                            flag = 1;
                        }
                        con1.Close();
                    }
                    else
                    {
                        // With no network or a failed ping, nothing is sent; the session row stays
                        // pending locally and logout continues.
                        flag = 1;
                    }
                }
                // The day's sales report, printed as the session closes, after the SMS and the sync.
                new Day_End_Sales().print_call();
                // Every process named PointOfSales is killed, which includes this one and any
                // other instance on the machine. Under Mono the process is named mono-sgen, so
                // closing the form (and so LoginForm) ends the program. The processes are asked
                // for by name: under Mono reading the name of a process that has just ended (one
                // the printing started) throws.
                if (flag == 1)
                {
                    System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName("PointOfSales");
                    foreach (System.Diagnostics.Process proc in procs)
                    {
                        if (proc.ProcessName == "PointOfSales")
                            proc.Kill();
                    }
                    Close();
                }
                else
                {
                    MessageBox.Show("Try Again...");
                }
            }
            catch (Exception ex)
            {
                // Same log line format as in setting_load_sidesetting; the create and append
                // branches write the same text. No message is shown here, and the finally still
                // closes the form.
                string errPath = Application.StartupPath + @"/ErrorLog.txt";
                if (!File.Exists(errPath))
                {
                    using (StreamWriter sw = File.CreateText(errPath))
                    {
                        sw.WriteLine(ex.ToString() + "-" + System.DateTime.Now.ToString() + "-Signout_Click" + SystemInformation.ComputerName.ToString());
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(errPath))
                    {
                        sw.WriteLine(ex.ToString() + "-" + System.DateTime.Now.ToString() + "-Signout_Click" + SystemInformation.ComputerName.ToString());
                    }
                }
            }
            finally
            {
                // This runs after success and after a logged exception alike. Disabling the form
                // stops further input from reaching it while it closes.
                this.Enabled = false;
                Close();
            }


        }

        //billedit click
        private void billeidt_Click(object sender, EventArgs e)
        {

            try
            {
                // Ping_server runs first, and the handler continues only when Class1.IsConnected
                // is 1 afterwards. Otherwise nothing happens and no message is shown; any
                // exception is discarded.
                Ping_server();//ping server     
                if (Class1.IsConnected == 1)
                {
                    // cleardata runs before the category list reloads and before the dialog opens.
                    cleardata();
                    if (Class1.category_section == 1)
                    {
                        normal_category_Load();
                    }
                    // Billedit opens modally, so this handler and the main form wait until it is
                    // closed.
                    Billedit bill_editing = new Billedit();
                    bill_editing.ShowDialog();
                }
            }
            catch
            {

            }


        }

        //other order
        private void other_orders_Click(object sender, EventArgs e)
        {

            // Same connectivity gate as the bill edit handler: nothing happens unless
            // Class1.IsConnected is 1 after Ping_server, and exceptions are discarded.
            try
            {
                Ping_server();//ping server 
                if (Class1.IsConnected == 1)
                {
                    // Both branches set flagSwiggy and Class1.IsSocial_order to 1, clear the cart
                    // grid, enable refresh and disable print. They differ only in loading:
                    // other_cat_load runs before the cart is cleared when the category section is
                    // shown, and swiggy_display runs otherwise.
                    if (Class1.category_section == 1)
                    {
                        flagSwiggy = 1;
                        Class1.IsSocial_order = 1;
                        //loading the other payment modes when the social button is clicked and fixing the ui
                        other_cat_load();
                        Cartdataview.Rows.Clear();
                        refreshbutton.Enabled = true;
                        printbuttons.Enabled = false;
                        foreach (Button myBtn in tableLayoutPanel4.Controls.OfType<Button>())
                        {

                            myBtn.Text = "0";


                        }
                        // Sending tableLayoutPanel4 back and bringing tableLayoutPanel9 forward
                        // swaps their z-order, so the Other_Payment radios built by
                        // setting_load_sidesetting are the ones in front for a social order.
                        tableLayoutPanel4.SendToBack();
                        tableLayoutPanel9.BringToFront();
                    }
                    else
                    {
                        flagSwiggy = 1;
                        Class1.IsSocial_order = 1;
                        swiggy_display();
                        //loading the other payment modes when the social button is clicked and fixing the ui
                        Cartdataview.Rows.Clear();
                        refreshbutton.Enabled = true;
                        printbuttons.Enabled = false;
                        foreach (Button myBtn in tableLayoutPanel4.Controls.OfType<Button>())
                        {

                            myBtn.Text = "0";


                        }
                        tableLayoutPanel4.SendToBack();
                        tableLayoutPanel9.BringToFront();
                    }

                }
            }

            catch
            {

            }


        }

        //advancde order click fn
        private void advance_orders_Click(object sender, EventArgs e)
        {

            try
            {
                Ping_server();//ping server 
                if (Class1.IsConnected == 1)
                {
                    // advancetype comes from ADVANCE_ORDER_MODULE_BUTTON's access value in
                    // setting_load_sidesetting, and with 0 the click opens nothing. Both windows
                    // open with Show rather than modally, so the main form stays usable while they
                    // are open.
                    if(advancetype == 1)
                    {
                        Advance_credit advance_credit = new Advance_credit();
                        advance_credit.Show();
                    }
                    else if (advancetype == 2)
                    {
                        advance_list a_list = new advance_list();
                        a_list.Show();
                    }
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Reached only through santhebutton, which setting_load_sidesetting creates disabled. It
        /// opens FormSanthe non-modally with a reference back to this form in RefToForm1. Because
        /// Show returns at once, Class1.flagsanthe becomes 1 and flagcounter becomes 0 right after
        /// the window appears, and only when the connectivity check passed.
        /// </summary>
        private void santhe_Click(object sender,EventArgs e)
        {
            try
            {
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    FormSanthe sa = new FormSanthe();
                    sa.RefToForm1 = this;
                    sa.Show();
                    Class1.flagsanthe = 1;
                    Class1.flagcounter = 0;

                }
            }
            catch
            {

            }

        }

    }
}
