/*
 * Sets up an order-entry screen with advance, credit and combo order tabs, and with payment-mode
 * buttons built from the local SQLite settings table. The Click handlers pick which payment-detail
 * tab (NC, MULTI, NEFT, CHEQUE) is shown. They pre-fill its amount from the advance, last-paid or
 * balance fields, depending on static edit and bill flags in Class1. The CheckedChanged handlers
 * record the chosen mode and clear the fields of the modes not chosen. Form1_Load loads outlet
 * details and the financial-year bounds into Class1, then runs the loaders and setting checks that
 * decide which module tabs appear. Ping_server keeps Class1.IsConnected up to date and shows a
 * fixed-size error dialog when the primary machine can't be reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Configuration;
using System.Diagnostics;
using Advance_Credit_Order.functions;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Web;

namespace Advance_Credit_Order
{
    public partial class MainForm : Form
    {
        public double cheque_val = 0;
        public double neft_val = 0;

        public double c_cheque_val = 0;
        public double c_neft_val = 0;
        public int IsHttperror = 0;
        public int last_insert_id = 0;

        PrintPreviewDialog prntprvw = new PrintPreviewDialog();
        /// <summary>
        /// Ping_server uses this form as its network-error dialog. It is created once, so each
        /// failed ping adds another PictureBox to the same form before it is shown again.
        /// </summary>
        public Form form = new Form();
        PrintDocument prntdoc = new PrintDocument();
        public int rwindx = 0;
        public string check_state = "false";
        /// <summary>
        /// Form1_Load declares a local list with the same name, so the settings it deserializes are
        /// not stored in this field.
        /// </summary>
        List<Class1> sett = new List<Class1>();
        PrinterSettings ps = new PrinterSettings();

        private int numOfRecordPrinted_loop1 = 0;
        private int numOfRecordPrinted_loop2 = 0;

        private int printed_heght = 0;
        private int isrepeated = 0;

        private double bill_total = 0;
        private double discount_amt = 0;
        private double taxable_amt = 0;
        private double sgst5 = 0;
        private double cgst5 = 0;
        private double sgst12 = 0;
        private double cgst12 = 0;
        private double sgst18 = 0;
        private double cgst18 = 0;
        private double tax_amt = 0;
        private double tot_amt = 0;
        private double advance_paid = 0;
        private double balance = 0;
        private string mop = "";
        private string final_mop = "";
        private double bal_paid_amount = 0;
        private int inv_no = 0;
        private int comb_id = 0;
        string remarks = string.Empty;
        private int IsInvoice = 0;
        private int height = 0;

        public MainForm()
        {
            InitializeComponent();
            timer1.Start();
            this.ShowInTaskbar = false;
            // Clips button27 and button28 to the outline returned by GetRoundPath, with 30 as its
            // second argument. Each path is disposed as soon as the Region has been built from it.
            using (var path = GetRoundPath(new RectangleF(0, 0, this.button27.Width, this.button27.Height), 30))
            {
                this.button27.Region = new Region(path);
            }
            using (var path = GetRoundPath(new RectangleF(0, 0, this.button28.Width, this.button28.Height), 30))
            {
                this.button28.Region = new Region(path);
            }
        }

        public Form RefToForm1 { get; set; }

        /// <summary>
        /// Adds one push-button-style RadioButton to tableLayoutPanel1 for each enabled row of type
        /// Payment or APayment. Because every button has the same parent, WinForms lets only one of
        /// them be checked at a time.
        /// </summary>
        public void payment_mode_settings()
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                string query1 = "select * from application_setting where setting_access='1' and (setting_type='Payment' or setting_type='APayment')";

                using (SQLiteCommand command = new SQLiteCommand(query1, conn))
                {
                    command.ExecuteNonQuery();
                    DataTable dt = new DataTable();
                    SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(command);
                    dataAdapter.Fill(dt);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        RadioButton radio;
                        radio = new RadioButton();
                        radio.ForeColor = Color.Black;
                        // Column 1 of the settings row becomes the control Name and column 4 its
                        // Text. The Click handler matches modes by Text, while the CheckedChanged
                        // handler tests Name.
                        radio.Name = dt.Rows[i][1].ToString();
                        radio.Text = dt.Rows[i][4].ToString();
                        radio.Appearance = System.Windows.Forms.Appearance.Button;
                        radio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        radio.FlatAppearance.BorderSize = 0;
                        radio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        radio.Dock = DockStyle.Fill;
                        tableLayoutPanel1.Controls.Add(radio);
                        radio.Click += new EventHandler(payment_Click);
                        radio.CheckedChanged += new EventHandler(payment_CheckedChanged);
                        radio.Leave += new EventHandler(button_leave);
                    }
                    // Gives each mode an equal percent column. 100 / column is integer division,
                    // so 3 modes get 33 each and 7 modes get 14 each. The percent styles are
                    // weighed against one another, so the columns still share the full width. With
                    // no rows the loop never runs, so nothing is divided by zero.
                    int column = dt.Rows.Count;
                    tableLayoutPanel1.ColumnCount = column;
                    tableLayoutPanel1.ColumnStyles.Clear();
                    tableLayoutPanel1.RowStyles.Clear();
                    for (int i = 0; i < column; i++)
                    {
                        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / column));
                    }
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Same construction as payment_mode_settings, but the buttons go into tableLayoutPanel14
        /// and are wired to the combo-order handlers.
        /// </summary>
        public void combo_payment_mode_settings()
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                string query1 = "select * from application_setting where setting_access='1' and (setting_type='Payment' or setting_type='APayment')";

                using (SQLiteCommand command = new SQLiteCommand(query1, conn))
                {
                    command.ExecuteNonQuery();
                    DataTable dt = new DataTable();
                    SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(command);
                    dataAdapter.Fill(dt);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        RadioButton radio;
                        radio = new RadioButton();
                        radio.ForeColor = Color.Black;
                        radio.Name = dt.Rows[i][1].ToString();
                        radio.Text = dt.Rows[i][4].ToString();
                        radio.Appearance = System.Windows.Forms.Appearance.Button;
                        radio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        radio.FlatAppearance.BorderSize = 0;
                        radio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        radio.Dock = DockStyle.Fill;
                        tableLayoutPanel14.Controls.Add(radio);
                        radio.Click += new EventHandler(combo_payment_Click);
                        radio.CheckedChanged += new EventHandler(combo_payment_CheckedChanged);
                        radio.Leave += new EventHandler(combo_button_leave);
                    }
                    int column = dt.Rows.Count;
                    tableLayoutPanel14.ColumnCount = column;
                    tableLayoutPanel14.ColumnStyles.Clear();
                    tableLayoutPanel14.RowStyles.Clear();
                    for (int i = 0; i < column; i++)
                    {
                        // Same integer split as the advance panel: for example, 4 modes give 25
                        // percent per column.
                        tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / column));
                    }
                }
                conn.Close();
            }
        }

        private void button_leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Highlights the clicked mode in dark green and resets every other button to AliceBlue.
        /// Any exception is swallowed, so a failed conversion part-way through leaves the remaining
        /// buttons with their old colours.
        /// </summary>
        private void payment_Click(object sender, EventArgs e)
        {
            try
            {
                RadioButton button = (RadioButton)sender;
                foreach (RadioButton radio in tableLayoutPanel1.Controls.OfType<RadioButton>())
                {
                    // Matching is by Text, so two buttons with the same caption would both be
                    // treated as the clicked one.
                    if (radio.Text == button.Text.ToString())
                    {
                        radio.BackColor = Color.DarkGreen;
                        // All four detail pages are removed before one is added back below. This
                        // leaves tabControl2 holding at most the page for the chosen mode.
                        tabControl2.TabPages.Remove(tabPage4);
                        tabControl2.TabPages.Remove(tabPage5);
                        tabControl2.TabPages.Remove(tabPage6);
                        tabControl2.TabPages.Remove(tabPage3);
                        if (radio.Text == "NC")
                        {                          
                            tabControl2.Height = 190;
                            tabControl2.Width = 531;
                            tabControl2.BringToFront();
                            tabControl2.TabPages.Add(tabPage3);
                            tabControl2.SelectTab("tabPage3");
                            tabPage3.Enabled = true;
                            tabPage3.Focus();
                        }
                        if (radio.Text == "MULTI")
                        {
                            tabControl2.Height = 190;
                            tabControl2.Width = 531;
                            tabControl2.BringToFront();
                            tabControl2.TabPages.Add(tabPage4);
                            tabControl2.SelectTab("tabPage4");
                            tabPage4.Enabled = true;
                            tabPage4.Focus();
                            // Outside billing, the MULTI total comes from Advance. When editing
                            // with Advance exactly "0", it comes from lp_advance instead. In
                            // billing it comes from Balance. Each branch resets the four split
                            // amounts to "0" first.
                            if (Class1.billflag != 1)
                            {
                                multi_card.Text = "0";
                                multi_cash.Text = "0";
                                multi_paytm.Text = "0";
                                multi_Phonepe.Text = "0";
                                if (Class1.editflag == 1 && Advance.Text == "0")
                                {
                                    textBox21.Text = lp_advance.Text;
                                    textBox22.Text = lp_advance.Text;
                                }
                                else
                                {
                                    textBox21.Text = Advance.Text;
                                    textBox22.Text = Advance.Text;
                                }
                            }
                            else
                            {
                                multi_card.Text = "0";
                                multi_cash.Text = "0";
                                multi_paytm.Text = "0";
                                multi_Phonepe.Text = "0";
                                textBox21.Text = Balance.Text;
                                textBox22.Text = Balance.Text;
                            }
                        }
                        if (radio.Text == "NEFT")
                        {
                            tabControl2.Height = 190;
                            tabControl2.Width = 531;
                            tabControl2.BringToFront();
                            tabControl2.TabPages.Add(tabPage5);
                            tabPage5.Enabled = true;
                            if (Class1.editflag == 1 && Convert.ToDouble(Advance.Text) <= 0)
                            {
                                textBox26.Text = lp_advance.Text;
                            }
                            else
                            {
                                textBox26.Text = Advance.Text;
                            }
                            if (Class1.billflag == 1 && Balance.Text != "0")
                            {
                                textBox26.Text = Balance.Text;
                            }
                            textBox28.Text = "0";
                            tabControl2.SelectTab("tabPage5");
                            tabPage5.Focus();
                        }
                        if (radio.Text == "CHEQUE")
                        {
                            tabControl2.Height = 190;
                            tabControl2.Width = 531;
                            tabControl2.BringToFront();
                            tabControl2.TabPages.Add(tabPage6);
                            tabPage6.Enabled = true;
                            // When editing with no new advance, the cheque number and bank fields
                            // keep their values. Otherwise they are cleared for fresh entry.
                            if (Class1.editflag == 1 && Convert.ToDouble(Advance.Text) <= 0)
                            {

                            }
                            else
                            {
                                textBox27.Text = "";
                                textBox29.Text = "";
                            }

                            tabControl2.SelectTab("tabPage6");
                            tabPage6.Focus();
                        }

                    }
                    else
                    {
                        radio.BackColor = Color.AliceBlue;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Combo-order counterpart of payment_Click. Instead of removing tab pages, it enables only
        /// the page for the chosen mode on tabControl5 and disables the other three. The highlight
        /// colour is LightGreen.
        /// </summary>
        private void combo_payment_Click(object sender, EventArgs e)
        {
            try
            {
                RadioButton button = (RadioButton)sender;
                foreach (RadioButton radio in tableLayoutPanel14.Controls.OfType<RadioButton>())
                {
                    if (radio.Text == button.Text.ToString())
                    {
                        radio.BackColor = Color.LightGreen;
                        if (radio.Text == "NC")
                        {
                            tabControl5.BringToFront();
                            tabPage16.Enabled = false;
                            tabPage17.Enabled = false;
                            tabPage18.Enabled = false;
                            tabPage19.Enabled = true;
                            tabControl5.SelectTab("tabPage19");
                            tabPage19.Focus();
                        }
                        if (radio.Text == "MULTI")
                        {
                            tabControl5.BringToFront();
                            tabPage17.Enabled = false;
                            tabPage18.Enabled = false;
                            tabPage19.Enabled = false;
                            tabPage16.Enabled = true;
                            tabControl5.SelectTab("tabPage16");
                            tabPage16.Focus();
                            // combo_bill and combo_edit play the roles of billflag and editflag
                            // here. In billing the amount comes from textBox24. When editing with
                            // CAdvance "0", both fields take c_last_paid_advance.
                            if (Class1.combo_bill != 1)
                            {
                                c_multi_card.Text = "0";
                                c_multi_cash.Text = "0";
                                c_multi_paytm.Text = "0";
                                c_multi_phonePe.Text = "0";
                                if (Class1.combo_edit == 1 && CAdvance.Text == "0")
                                {
                                    c_advance.Text = c_last_paid_advance.Text;
                                    c_balance.Text = c_last_paid_advance.Text;
                                }
                                else
                                {
                                    c_advance.Text = CAdvance.Text;
                                    c_balance.Text = CAdvance.Text;
                                }
                            }
                            else
                            {
                                c_multi_card.Text = "0";
                                c_multi_cash.Text = "0";
                                c_multi_paytm.Text = "0";
                                c_multi_phonePe.Text = "0";
                                c_advance.Text = textBox24.Text;
                                c_balance.Text = textBox24.Text;
                            }
                        }
                        if (radio.Text == "NEFT")
                        {
                            tabControl5.BringToFront();
                            tabPage16.Enabled = false;
                            tabPage19.Enabled = false;
                            tabPage18.Enabled = false;
                            tabPage17.Enabled = true;
                            // Same precedence as the advance NEFT path. The last-paid value
                            // applies when editing with a non-positive CAdvance. A non-"0"
                            // textBox24 overrides it during combo billing.
                            if (Class1.combo_edit == 1 && Convert.ToDouble(CAdvance.Text) <= 0)
                            {
                                c_neft_amt.Text = c_last_paid_advance.Text;
                            }
                            else
                            {
                                c_neft_amt.Text = CAdvance.Text;
                            }
                            if (Class1.combo_bill == 1 && textBox24.Text != "0")
                            {
                                c_neft_amt.Text = textBox24.Text;
                            }

                            tabControl5.SelectTab("tabPage17");
                            tabPage17.Focus();
                        }
                        if (radio.Text == "CHEQUE")
                        {
                            tabControl5.BringToFront();
                            tabPage16.Enabled = false;
                            tabPage17.Enabled = false;
                            tabPage19.Enabled = false;
                            tabPage18.Enabled = true;

                            tabControl5.SelectTab("tabPage18");
                            tabPage18.Focus();
                        }

                    }
                    else
                    {
                        radio.BackColor = Color.AliceBlue;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// WinForms raises CheckedChanged on the button being cleared as well as the one being
        /// checked, so this runs for each. mode_of_payment and Class1.presentPayment come from
        /// whichever button is checked at that moment, not from the sender.
        /// </summary>
        private void payment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton button = (RadioButton)sender;
                foreach (RadioButton radio in tableLayoutPanel1.Controls.OfType<RadioButton>())
                {
                    // In edit mode the NC button is disabled on every pass, so an existing order
                    // can't be switched to NC.
                    if (Class1.editflag == 1)
                    {
                        if (radio.Text == "NC")
                        {
                            radio.Enabled = false;
                        }
                    }
                    if (radio.Checked)
                    {
                        mode_of_payment = radio.Text;
                        Class1.presentPayment = radio.Text;
                    }
                }


                // These resets compare the sender's Name, not its Text. Each block clears the
                // fields of one mode whenever the sender is any other mode.
                if (button.Name.ToString() != "NC")
                {
                    textBox12.Text = "";
                    textBox14.Text = "";
                    tabControl2.SendToBack();
                }
                if (button.Name.ToString() != "MULTI")
                {
                    multi_card.Text = "0";
                    multi_cash.Text = "0";
                    multi_paytm.Text = "0";
                    multi_Phonepe.Text = "0";
                    tabControl2.SendToBack();
                }
                if (button.Name.ToString() != "CHEQUE")
                {
                    textBox29.Text = "";
                    textBox27.Text = "";
                }
                if (button.Name.ToString() != "NEFT")
                {
                    textBox28.Text = "";
                    textBox26.Text = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Combo-order counterpart of payment_CheckedChanged. It writes Class1.combo_presentPayment
        /// and the shared mode_of_payment. It also sends tabControl5 to the back for every mode
        /// other than the sender's.
        /// </summary>
        private void combo_payment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton button = (RadioButton)sender;
                foreach (RadioButton radio in tableLayoutPanel14.Controls.OfType<RadioButton>())
                {
                    if (Class1.combo_edit == 1)
                    {
                        if (radio.Text == "NC")
                        {
                            radio.Enabled = false;
                        }
                    }
                    if (radio.Checked)
                    {
                        mode_of_payment = radio.Text;
                        Class1.combo_presentPayment = radio.Text;
                    }
                }


                if (button.Name.ToString() != "NC")
                {
                    c_nc_name.Text = "";
                    c_nc_phone.Text = "";
                    tabControl5.SendToBack();
                }
                if (button.Name.ToString() != "MULTI")
                {
                    c_multi_card.Text = "0";
                    c_multi_cash.Text = "0";
                    c_multi_paytm.Text = "0";
                    c_multi_phonePe.Text = "0";
                    tabControl5.SendToBack();
                }
                if (button.Name.ToString() != "NEFT")
                {
                    c_neft_tr_num.Text = "";
                    c_neft_amt.Text = "";
                    tabControl5.SendToBack();
                }
                if (button.Name.ToString() != "CHEQUE")
                {
                    c_cq_num.Text = "";
                    c_cq_bank.Text = "";
                    tabControl5.SendToBack();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the combo highlight when focus leaves a mode button, so the LightGreen set on
        /// click lasts only while that button has focus.
        /// </summary>
        private void combo_button_leave(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            button.BackColor = Color.AliceBlue;
        }

        /// <summary>
        /// Forces a full collection and then blocks until pending finalizers have run.
        /// </summary>
        public void collect_garbage()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Sets the process minimum working-set size to 300000 bytes. Any exception from the setter
        /// is ignored.
        /// </summary>
        public static void FlushMemory()
        {
            Process prs = Process.GetCurrentProcess();
            try
            {
                prs.MinWorkingSet = new IntPtr(300000);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// The primary machine always counts as connected. On any other machine, an exception from
        /// Ping.Send (for example, an unresolvable host) or a reply whose status is not Success
        /// (including a timeout after 10 ms) marks the connection as down and shows the error image.
        /// </summary>
        public void Ping_server()
        {
            // Compares the configured primary machine name with this machine's name as plain
            // strings, so a difference in case is treated as another machine.
            if (Class1.primary_system.ToString() != Environment.MachineName.ToString())
            {
                try
                {
                    Ping pin = new Ping();
                    PingReply ps = pin.Send(Class1.primary_system.ToString(), 10);
                    if (ps.Status != IPStatus.Success)
                    {
                        // Throwing here sends a non-Success reply to the same catch block as an
                        // exception raised by Send itself.
                        throw new PingException(ps.Status.ToString());
                    }
                    Class1.IsConnected = 1;

                }
                catch (Exception ex)
                {
                    Class1.IsConnected = 0;
                    PictureBox pic = new PictureBox();
                    pic.Location = new System.Drawing.Point(0, 0);
                    pic.Size = new System.Drawing.Size(297, 158);
                    // The image is read from the application's startup folder. If the file is
                    // absent, Image.FromFile throws inside this catch block and the exception
                    // reaches the caller.
                    pic.Image = Image.FromFile(Application.StartupPath + "/network_error.PNG");
                    pic.Visible = true;
                    form.Controls.Add(pic);
                    form.StartPosition = FormStartPosition.CenterScreen;//设置窗体显示的位置 屏幕中部
                    form.MinimizeBox = false; //去掉右上角的最小化按钮
                    form.MaximizeBox = false; //去掉右上角的最大化按钮

                    form.ClientSize = new Size(297, 158);//窗体大小
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    // Blocks until the user closes the dialog. Class1.IsConnected has already been
                    // set to 0.
                    DialogResult result = form.ShowDialog();

                }

            }
            else
            {
                Class1.IsConnected = 1;
            }
        }

        /// <summary>
        /// Loads outlet details, sets up the input controls, computes the financial year, generates
        /// bill numbers, fills the lookup lists, and decides which module tabs to show. The outlet
        /// query runs outside the try block, so its errors are not caught here.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            using (SQLiteConnection conclient = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conclient.Close();
                conclient.Open();
                SQLiteCommand cmd = conclient.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "select branch_title,org_name,land_no,mobile,gstin_no,address1,address2,website_name,cin_no,invoice_prefix from outlet_deatils";
                cmd.ExecuteNonQuery();
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);

                // Fill appends to the shared Class1.outlet_details table. If the table is empty,
                // Rows[0] below throws before the try block is reached.
                sda.Fill(Class1.outlet_details);
                conclient.Close();

            }
            string invoice_prefix;
            // Index 9 is invoice_prefix, the last column in the select list above.
            invoice_prefix = Class1.outlet_details.Rows[0][9].ToString();

            try
            {

                // A new PrinterSettings reports the system default printer, and its name is stored
                // for later printing.
                PrinterSettings ps = new PrinterSettings();
                string currentlp = ps.PrinterName;
                Class1.DefaultPrinter = currentlp;


                label71.Visible = false;
                lp_advance.Visible = false;
                label63.Visible = false;
                textBox1.Visible = false;
                label86.Visible = false;
                textBox2.Visible = false;

                textBox2.Text = "0";
                textBox1.Enabled = false;
                textBox2.Enabled = false;

                // The payment buttons are built before tableLayoutPanel1 is disabled, so they
                // exist but can't be used until the panel is enabled again.
                payment_mode_settings();
                combo_payment_mode_settings();
                tableLayoutPanel1.Enabled = false;
                Delivery_date.Format = DateTimePickerFormat.Custom;
                Delivery_date.CustomFormat = "yyyy-MM-dd";
                // Value is set to now before MinDate is set to today. The current value is
                // therefore never earlier than the minimum, and past delivery dates can't be
                // picked.
                Delivery_date.Value = DateTime.Now;
                Delivery_date.MinDate = DateTime.Today.Date;

                dateTimePicker12.Format = DateTimePickerFormat.Time;
                dateTimePicker12.ShowUpDown = true;

                cr_deliveryDate.Value = DateTime.Now;
                cr_deliveryDate.MinDate = DateTime.Today.Date;

                c_delivery_dt.Format = DateTimePickerFormat.Custom;
                c_delivery_dt.CustomFormat = "yyyy-MM-dd";
                c_delivery_dt.Value = DateTime.Now;
                c_delivery_dt.MinDate = DateTime.Today.Date;

                var height1 = Screen.PrimaryScreen.WorkingArea.Height;
                var width1 = Screen.PrimaryScreen.WorkingArea.Width;
                this.ClientSize = new System.Drawing.Size(width1, height1);

                dataGridView1.DefaultCellStyle.Font = new Font("Tahoma", 10);
                dataGridView2.DefaultCellStyle.Font = new Font("Tahoma", 10);
                dataGridView3.DefaultCellStyle.Font = new Font("Tahoma", 12);
                save_update.Enabled = false;
                cr_save.Enabled = false;
                dateTimePicker7.Value = System.DateTime.Today;
                dateTimePicker8.Value = System.DateTime.Today;

                // This overrides the yyyy-MM-dd format set above, so Delivery_date finally
                // displays day-month-year.
                Delivery_date.CustomFormat = "dd-MM-yyyy";
                cr_deliveryDate.CustomFormat = "dd-MM-yyyy";
                dateTimePicker1.CustomFormat = "yyyy-MM-dd";
                dateTimePicker2.CustomFormat = "yyyy-MM-dd";
                dateTimePicker3.CustomFormat = "yyyy-MM-dd";
                dateTimePicker4.CustomFormat = "yyyy-MM-dd";
                dateTimePicker5.CustomFormat = "yyyy-MM-dd";
                dateTimePicker6.CustomFormat = "yyyy-MM-dd";
                dateTimePicker7.CustomFormat = "dd-MM-yyyy";
                dateTimePicker8.CustomFormat = "yyyy-MM-dd";
                dateTimePicker9.CustomFormat = "dd-MM-yyyy";
                dateTimePicker10.CustomFormat = "dd-MM-yyyy";



                // Editable drop-downs that suggest and append matches from their own item lists.
                // They rely on the Basic_Functions loaders below to fill those items.
                Category.DropDownStyle = ComboBoxStyle.DropDown;
                Category.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                Category.AutoCompleteSource = AutoCompleteSource.ListItems;
                Product.DropDownStyle = ComboBoxStyle.DropDown;
                Product.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                Product.AutoCompleteSource = AutoCompleteSource.ListItems;

                cr_custName.DropDownStyle = ComboBoxStyle.DropDown;
                cr_custName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cr_custName.AutoCompleteSource = AutoCompleteSource.ListItems;
                cr_category.DropDownStyle = ComboBoxStyle.DropDown;
                cr_category.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cr_category.AutoCompleteSource = AutoCompleteSource.ListItems;
                cr_product.DropDownStyle = ComboBoxStyle.DropDown;
                cr_product.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cr_product.AutoCompleteSource = AutoCompleteSource.ListItems;

                cust_name.DropDownStyle = ComboBoxStyle.DropDown;
                cust_name.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cust_name.AutoCompleteSource = AutoCompleteSource.ListItems;
                cust_phone.DropDownStyle = ComboBoxStyle.DropDown;
                cust_phone.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cust_phone.AutoCompleteSource = AutoCompleteSource.ListItems;

                cr_custMbl.DropDownStyle = ComboBoxStyle.DropDown;
                cr_custMbl.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cr_custMbl.AutoCompleteSource = AutoCompleteSource.ListItems;


                tabControl2.SendToBack();
                tabControl3.SendToBack();

                string year = System.DateTime.Now.ToString("yyyy");
                string month = System.DateTime.Now.ToString("MM");
                string year1 = System.DateTime.Now.ToString("yy");
                string today_date = System.DateTime.Now.ToString("yyyy-MM-dd");
                // The financial year runs from April to March. With yy "24" and month "07", fy is
                // "2425". With month "02" it is "2324". fy_start is 1 April of the first year and
                // fy_end is 31 March of the next.
                if (Convert.ToInt32(month) >= 4)
                {
                    int yearToAdd1 = Convert.ToInt32(year1) + 1;
                    Class1.fy = year1 + yearToAdd1.ToString();
                    Class1.fy_start = year + "-04-01";
                    Class1.fy_end = (Convert.ToInt32(year) + 1).ToString() + "-03-31";
                }
                else
                {
                    Class1.fy = (Convert.ToInt32(year1) - 1).ToString() + year1;
                    Class1.fy_start = (Convert.ToInt32(year) - 1).ToString() + "-04-01";
                    Class1.fy_end = year + "-03-31";
                }

                // Bill numbers for the credit, advance and combo modules are generated after
                // Class1.fy and its bounds have been set.
                CRBillNoGen();
                BillNoGen();
                Combo_BillNoGen();

                // Fills category, customer and phone lists for each module, then the flat and
                // custom discount lists for advance and credit.
                Advance_Credit_Order.functions.Basic_Functions objBasicFun = new Advance_Credit_Order.functions.Basic_Functions();
                objBasicFun.ADcatload();
                objBasicFun.ADcust_load();
                objBasicFun.AD_C_PhoneNum_load();
                discload();

                objBasicFun.CRcatload();
                objBasicFun.CRcust_load();
                objBasicFun.CR_C_PhoneNum_load();

                objBasicFun.Combo_catload();
                objBasicFun.Combo_cust_load();
                objBasicFun.comboCust_PhoneNum_load();

                
                Category.Focus();
                application_setting();
                addtimetocombo();
                CRaddtimetocombo();
                Combo_addtimetocombo();

                objBasicFun.flat_discload();
                objBasicFun.custom_discload();

                objBasicFun.cr_flat_discload();
                objBasicFun.cr_custom_discload();

                Delivery_date.Text = "";
                Delivery_time.Text = "";
                c_delivery_time.Text = "";

                dateTimePicker1.CustomFormat = "dd-MM-yyyy";
                dateTimePicker2.CustomFormat = "dd-MM-yyyy";
                c_delivery_dt.CustomFormat = "dd-MM-yyyy";
                this.ShowInTaskbar = false;


                // All three module tabs are removed and then re-added conditionally. This keeps
                // their order fixed: credit and combo first when their settings exist, and
                // tabPage11 always last.
                tabControl1.TabPages.Remove(tabPage11);
                tabControl1.TabPages.Remove(tabPage2);
                tabControl1.TabPages.Remove(tabPage15);

                    // Each setting whose name matches a module flag adds that module's tab. A name
                    // that doesn't appear leaves its tab hidden.
                    List<Class1> sett = JsonConvert.DeserializeObject<List<Class1>>(setting_list);
                    foreach (Class1 setting in sett)
                    {
                        if (setting.setting_name.ToString() == "CREDIT_ORDER_MODULE")
                        {
                            tabControl1.TabPages.Add(tabPage2);

                        }
                        if (setting.setting_name.ToString() == "COMBO_ORDER_MODULE")
                        {
                            tabControl1.TabPages.Add(tabPage15);

                        }
                }
                    tabControl1.TabPages.Add(tabPage11);


            }
            catch (Exception ex)
            {
                // Shows the full exception text. Steps completed before the failure stay applied,
                // and the rest of the setup is skipped.
                MessageBox.Show(ex.ToString());
            }
        }
    }

}
