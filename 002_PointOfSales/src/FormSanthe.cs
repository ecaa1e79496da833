/*
 * Runs a sales screen backed by a local SQLite settings table. The constructor reads the branch
 * and user name from LoginForm, then application_setting loads every application_setting row whose
 * access isn't '0' into sett and into its JSON copy, setting_list. setting_load_sidesetting turns
 * that JSON into a side column of sign-out, refresh and print buttons, one radio button per
 * Payment setting, and the flags flagnc_module and cashierno. The click handlers share the form's
 * int flags: discount_Click picks a discount mode from the settings table, refresh_Click and
 * billeidt_Click clear the bill and reset category controls, and signout_Click hands control back
 * to RefToForm1.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using System.Linq;
using System.Drawing;
using PointOfSales.functions1;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using Advance_Credit_Order;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace PointOfSales
{
    public partial class FormSanthe : Form
    {
        public string cash, getbranchname, login_user_name, getusername, getsaleslist;
        public int getuserid; public string customer_names, customer_phones;
        public string categoty_list, normal_list, other_list, prodcts_list, screenWidth, screenHeight;
        public string setting_list, topsales_list, topothersales_list;
        public Button sigoutbutton, refreshbutton, printbuttons;
        /// <summary>
        /// Static, so every FormSanthe instance in the process reads and writes the same two
        /// values.
        /// </summary>
        public static string multi_payment, app_group_no;
        public string crediorders, adv_orders;
        public string sDate, dy, mn, invs_time, invs_date, invs_nos, mode_of_payment;
        public Image cart_img;
        public string billaty, basicamount;
        public DateTime datevalue; public int year;

        private System.Windows.Forms.TableLayoutPanel maintableLayout;
        private System.Windows.Forms.TableLayoutPanel centerpanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button sumtaotatal;
        private System.Windows.Forms.Button sumqty;
        private System.Windows.Forms.Button sumtax;
        private System.Windows.Forms.Button sumbasic;
        /// <summary>
        /// Holds one radio button per Payment setting. setting_load_sidesetting rebuilds it, and
        /// discount_Click disables its buttons.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.DataGridView Cartdataview;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel multipanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Button multi_accept;
        private System.Windows.Forms.TextBox multi_card;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox multi_cash;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox bill_amount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox multi_balance;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox multi_paytm;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel nc_panel;
        private System.Windows.Forms.TextBox nc_cust_phone;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox nc_cust_name;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button nc_accept;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel discountpanel;
        private System.Windows.Forms.TextBox item_qty_no;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.RichTextBox itemsearch;
        private System.Windows.Forms.TextBox disc_given_by;
        private System.Windows.Forms.Button disc_acceptbutton;
        private System.Windows.Forms.ComboBox comboBoxdiscpercent;
        private System.Windows.Forms.TextBox disc_given_to;
        private System.Windows.Forms.Panel catspanel;
        private System.Windows.Forms.TextBox total_sgst_amount;
        private System.Windows.Forms.TextBox total_cgst_amount;
        private System.Windows.Forms.TextBox total_sales_amount_nodiscount;
        private System.Windows.Forms.TextBox total_tax_amount;
        private System.Windows.Forms.TextBox total_discount_sales_amount;
        private System.Windows.Forms.TextBox total_discount_tax_amount;
        private System.Windows.Forms.TextBox total_discount_taxable_amount;
        private System.Windows.Forms.TextBox total_discount_amount;
        private System.Windows.Forms.TextBox total_basic_sum;
        private System.Windows.Forms.TextBox total_discount_cgst_amount;
        private System.Windows.Forms.TextBox total_discount_sgst_amount;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox catdiscountcombo;
        private System.Windows.Forms.Button discountcancelbutton;
        private System.Windows.Forms.Panel socialpanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox idtextBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox nametextBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.ComboBox nc_approved_by;
        /// <summary>
        /// Category controls that refresh_Click scans by their exact Text to enable or disable the
        /// paid and free biscuit entries.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel catdisplay;
        private System.Windows.Forms.TableLayoutPanel swigggypanel;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Side column that setting_load_sidesetting fills with the sign-out, refresh and print
        /// buttons, one per row.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Shown by discount_Click with only tabPage1 enabled, so discount entry is the only
        /// reachable page at that point.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel disc_panels;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button discount_accept;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Button button36;
        private System.Windows.Forms.Button button35;
        private System.Windows.Forms.Button button34;
        private System.Windows.Forms.Button button33;
        private System.Windows.Forms.Button button32;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.ComboBox categorywisecomBox;
        /// <summary>
        /// Product button area that refresh_Click empties through Form1.clear_product_buttons
        /// whenever it finds a biscuit category control.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel panel10;
        public System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.ComboBox nc_type;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel advance_panel;
        private System.Windows.Forms.Button advance_accept;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TextBox advance_order_no;
        private System.Windows.Forms.TextBox advance_mobile;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox adnance_cust;
        private System.Windows.Forms.DateTimePicker advance_order_date;
        private System.Windows.Forms.TableLayoutPanel c;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button38;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.Label loged_details;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DataGridViewButtonColumn @add;
        private System.Windows.Forms.DataGridViewTextBoxColumn item;
        private System.Windows.Forms.DataGridViewButtonColumn Basc;
        private System.Windows.Forms.DataGridViewButtonColumn quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn basic_sum;
        private System.Windows.Forms.DataGridViewImageColumn close;
        private System.Windows.Forms.DataGridViewButtonColumn decrease;
        private System.Windows.Forms.DataGridViewTextBoxColumn tax_percentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn tax_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn sgst_tax_perce;
        private System.Windows.Forms.DataGridViewTextBoxColumn sgst_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgst_percent;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgst_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn price;
        private System.Windows.Forms.DataGridViewTextBoxColumn uom;
        private System.Windows.Forms.DataGridViewTextBoxColumn pro_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_per;
        private System.Windows.Forms.DataGridViewTextBoxColumn tax_sum;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgst_sum;
        private System.Windows.Forms.DataGridViewTextBoxColumn sgst_sum;
        private System.Windows.Forms.DataGridViewTextBoxColumn total_sales_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_taxable;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_tax_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_sgst_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_cgst_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn disc_total_sales_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pr_cat_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn branchname;
        private System.Windows.Forms.DataGridViewTextBoxColumn tokensvalue;
        private System.Windows.Forms.DataGridViewTextBoxColumn tokengrp;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn product_no;

        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();
        /// <summary>
        /// Form shown again when signout_Click disposes this one, so the caller must set it before
        /// the sign-out button is used.
        /// </summary>
        public System.Windows.Forms.Form RefToForm1 { get; set; }

        /// <summary>
        /// Forces a full collection, then blocks until the finalizers queued by that collection
        /// have run. Any exception is swallowed, so callers never see a failure.
        /// </summary>
        public void collect_garbage()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Asks the OS to keep at least 300000 bytes of this process resident, by setting
        /// MinWorkingSet on the current Process object.
        /// </summary>
        public static void FlushMemory()
        {
            try
            {
                System.Diagnostics.Process prs = System.Diagnostics.Process.GetCurrentProcess();
                prs.MinWorkingSet = (IntPtr)(300000);
            }
            catch (System.Exception)
            {
                // Mono cannot set the working set (Win32Exception); the hint is skipped, so the
                // reset and the save that call this still run.
            }

        }

        /// <summary>
        /// Builds a rounded-rectangle outline for a control Region. Each AddArc uses a
        /// radius×radius box, so each corner is a quarter circle of radius/2, and the straight
        /// edges are inset by r = radius/5. GraphicsPath joins each segment to the previous end
        /// point, so the figure stays closed. Example: radius 30 on a 100×40 label gives r = 6, a
        /// top edge from (6,0) to (94,0) and corner arcs in 30×30 boxes. The right and bottom edges
        /// use Rect.Width and Rect.Height as coordinates, which match the edges because every
        /// caller passes a rectangle at (0,0).
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundPath(System.Drawing.RectangleF Rect, int radius)
        {
            float r = radius / 5f;
            System.Drawing.Drawing2D.GraphicsPath roundPath = new System.Drawing.Drawing2D.GraphicsPath();
            roundPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            roundPath.AddLine(Rect.X + r, Rect.Y, Rect.Width - r, Rect.Y);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            roundPath.AddLine(Rect.Width, Rect.Y + r, Rect.Width, Rect.Height - r);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            roundPath.AddLine(Rect.Width - r, Rect.Height, Rect.X + r, Rect.Height);
            roundPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            roundPath.AddLine(Rect.X, Rect.Height - r, Rect.X, Rect.Y + r);
            roundPath.CloseFigure();
            return roundPath;
        }

        /// <summary>
        /// Discount mode flags, 0 or 1, set by discount_Click from the first enabled Discount
        /// setting. discount_Click never resets them to 0, so a flag set earlier stays set.
        /// </summary>
        public int defaultdiscflag = 0; public int catdiscflag = 0; public int flatdiscflag = 0;
        public int flagSwiggy = 0; public int flagZomatto = 0; public int flagOthers = 0;
        public int flagdiscount = 0; public int autodiscount = 0;
        public int categorydiscount = 0; public int flatdiscount = 0;
        public int flagfserverinsert = 0, flagclose = 0, basicflag = 0;
        public int disckeyflag = 0; public int multiaccess = 0;
        public int flagcat = 0; public int flagproduct = 0; public int flagusers = 0;
        public int flagoutlet = 0; public int flagcredit = 0;
        /// <summary>
        /// Both strings are captured once when the form is built, so they don't roll over at
        /// midnight while the form stays open. display_date feeds the branch label.
        /// </summary>
        public string current_date = DateTime.Now.ToString("yyyy-MM-d");
        public string display_date = DateTime.Now.ToString("dd-MM-yyyy");
        public int tokenyes = 0, tokenno = 0, flagnc_module = 0, flagnofooter = 0;
        public int advancetype = 0, advancetypetrue = 0, in_no = 0, flagzero = 0, flagone = 0;

        /// <summary>
        /// sett holds the enabled settings rows from application_setting. refresh_Click serializes
        /// this field for the user input form.
        /// </summary>
        List<Settings> sett = new List<Settings>(); List<category> normal = new List<category>();
        public int n = 0, m1 = 0, no = 0;
        List<product> products = new List<product>();

        public double BASIC = 0, NQTY = 0;
        public int rwindx = 0, flagqty = 0;
        public double qtychage = 0;
        public int colindx = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters. InitializeComponent must run first so that the settings code can find
        /// tableLayoutPanel1 and tableLayoutPanel4.
        /// </summary>
        public FormSanthe()
        {
            InitializeComponent();
            // Branch and user come from static LoginForm fields, so LoginForm must have set them
            // before this form is created.
            getbranchname = LoginForm.branch_names;
            login_user_name = LoginForm.login_user_name;

            // application_setting already builds the side panel once. The later
            // setting_load_sidesetting call rebuilds it, and it clears both panels first, so the
            // buttons aren't doubled.
            this.application_setting(); this.normal_category(); this.network_setting();
            this.load_product(); Location = new Point(0, 0);
            // Pinned to the top-left corner and sized to the primary screen's working area, which
            // leaves out the taskbar.
            this.Size = Screen.PrimaryScreen.WorkingArea.Size;
            this.setting_load_sidesetting();
            tableLayoutPanel12.Dock = DockStyle.Fill;

            catdiscountcombo.Visible = false;
            loged_details.Text = getbranchname + "-" + display_date;
            // Each region is built from the control's size at this moment and is not recomputed
            // here if layout later resizes the control.
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, label22.Width, label22.Height), 30))
                label22.Region = new Region(gp);
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, loged_details.Width, loged_details.Height), 30))
                loged_details.Region = new Region(gp);
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, button25.Width, button25.Height), 30))
                button25.Region = new Region(gp);
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, button26.Width, button26.Height), 30))
                button26.Region = new Region(gp);

            // A side button stays null when setting_load_sidesetting stopped before creating it,
            // for example because an image file failed to load. The checks skip rounding in that
            // case.
            if (sigoutbutton != null)
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, sigoutbutton.Width, sigoutbutton.Height), 50))
                sigoutbutton.Region = new Region(gp);

            if (refreshbutton != null)
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, refreshbutton.Width, refreshbutton.Height), 50))
                refreshbutton.Region = new Region(gp);

            if (printbuttons != null)
            using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, printbuttons.Width, printbuttons.Height), 50))
                printbuttons.Region = new Region(gp);
        }

        /// <summary>
        /// Reads the settings table into sett and setting_list, then builds the side panel. Any
        /// exception is swallowed, so sett and setting_list keep their previous values when the
        /// database can't be opened or read.
        /// </summary>
        public void application_setting()
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    con.Open();
                    // In SQL, `!= '0'` also drops rows whose setting_access is NULL, because that
                    // comparison yields NULL, not true.
                    string getsetting = "SELECT app_setting_id,setting_name,setting_type,setting_access,setting_title FROM application_setting where setting_access !='0'";
                    using (SQLiteCommand cmd2 = new SQLiteCommand(getsetting, con))
                    {

                        DataTable tb2 = new DataTable();
                        SQLiteDataAdapter _adapter2 = new SQLiteDataAdapter(cmd2);
                        _adapter2.Fill(tb2);
                        // Each row becomes a Settings object. A DBNull text column becomes an
                        // empty string through ToString, while a non-numeric or null
                        // app_setting_id makes Convert.ToInt32 throw and the whole load is
                        // skipped.
                        sett = tb2.Rows.Cast<DataRow>().Select(row => new Settings
                        {
                            app_setting_id = Convert.ToInt32(row["app_setting_id"]),
                            setting_name = row["setting_name"].ToString(),
                            setting_access = row["setting_access"].ToString(),
                            setting_type = row["setting_type"].ToString(),
                            setting_title = row["setting_title"].ToString(),
                        }).ToList();

                        // The JSON copy is what setting_load_sidesetting reads, so it must be set
                        // before that call.
                        setting_list = JsonConvert.SerializeObject(sett);
                    }
                    con.Close();
                    this.setting_load_sidesetting();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the side column and the payment option row from setting_list and sets
        /// flagnc_module and cashierno on the way. Any exception is appended to ErrorLog.txt, so a
        /// failure can leave the panels partly built.
        /// </summary>
        private void setting_load_sidesetting()
        {


            try
            {
                // Clearing first keeps repeated calls from stacking duplicate buttons in either
                // panel.
                tableLayoutPanel1.Controls.Clear();
                tableLayoutPanel4.Controls.Clear();
                tableLayoutPanel1.BackColor = System.Drawing.ColorTranslator.FromHtml("#ecf0f1");


                // This local sett shadows the field of the same name. It is a fresh copy decoded
                // from the JSON, and the field is left untouched.
                List<Settings> sett = new List<Settings>(); int i = 0; sett = JsonConvert.DeserializeObject<List<Settings>>(this.setting_list);
                foreach (var set in sett)
                {
                    // NC_MODULE_POPUP sets the flag only when its access is exactly "1". Any other
                    // non-zero access clears it, and without the row the flag keeps its current
                    // value.
                    if (set.setting_name.ToString() == "NC_MODULE_POPUP")
                    {
                        if (set.setting_access.ToString() == "1")
                        {
                            flagnc_module = 1;
                        }
                        else
                        {
                            flagnc_module = 0;
                        }

                    }
                    // cashierno is a static flag that refresh_Click reads to decide whether to run
                    // the user input panel.
                    if (set.setting_name.ToString() == "SUPPLIER_OR_CASHIER_NO_INPUT")
                    {
                        if (set.setting_access.ToString() == "1")
                        {
                            cashierno = 1;
                        }
                        else
                        {
                            cashierno = 0;
                        }

                    }
                    // Each Payment row becomes a radio button named after setting_name and
                    // captioned with setting_title. i counts them to size tableLayoutPanel4. Radio
                    // buttons that share a container exclude each other, so checking one payment
                    // option unchecks the rest.
                    if (set.setting_type.ToString() == "Payment")
                    {
                        System.Windows.Forms.RadioButton ui = new System.Windows.Forms.RadioButton(); ui.Name = set.setting_name.ToString();
                        ui.Text = set.setting_title.ToString();

                        // The background image is optional. A missing Payment.PNG leaves the
                        // button plain instead of throwing.
                        if (System.IO.File.Exists(Application.StartupPath + "/Payment.PNG"))
                        {
                            ui.BackgroundImage = System.Drawing.Image.FromFile(Application.StartupPath + "/Payment.PNG");
                            ui.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                        tableLayoutPanel4.Controls.Add(ui);
                        ui.Click += new EventHandler(payment_Click);
                        ui.CheckedChanged += new EventHandler(payment_CheckedChanged);
                        i = i + 1;
                    }
                }
                // Unlike Payment.PNG, these three images are loaded without an existence check, so
                // a missing file throws and jumps straight to the error log. Any buttons after
                // that point are then not created.
                sigoutbutton = new System.Windows.Forms.Button(); sigoutbutton.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/logout.png");
                sigoutbutton.Name = "button17";
                tableLayoutPanel1.Controls.Add(sigoutbutton);
                sigoutbutton.Click += new EventHandler(signout_Click);

                refreshbutton = new System.Windows.Forms.Button(); refreshbutton.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFF");
                refreshbutton.BackgroundImage = System.Drawing.Image.FromFile(Application.StartupPath + "/refresh.PNG");
                refreshbutton.BackgroundImageLayout = ImageLayout.Center;
                refreshbutton.FlatStyle = FlatStyle.Standard;
                // Refresh and print start disabled. Nothing in this method enables them.
                refreshbutton.Enabled = false;
                refreshbutton.Name = "refresh_button";
                tableLayoutPanel1.Controls.Add(refreshbutton);
                refreshbutton.Click += new EventHandler(refresh_Click);

                printbuttons = new System.Windows.Forms.Button(); printbuttons.TextAlign = System.Drawing.ContentAlignment.BottomRight;
                printbuttons.ForeColor = Color.DarkGreen;
                printbuttons.BackColor = System.Drawing.ColorTranslator.FromHtml("#272324");
                printbuttons.BackgroundImage = System.Drawing.Image.FromFile(Application.StartupPath + "/printer.PNG");
                printbuttons.BackgroundImageLayout = ImageLayout.Center;
                printbuttons.FlatStyle = FlatStyle.Standard;
                printbuttons.Enabled = false;
                printbuttons.Name = "print_button";
                tableLayoutPanel1.Controls.Add(printbuttons);
                printbuttons.Click += new EventHandler(print_Click);


                tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // With one column, the row count is the number of side controls: three buttons
                // give three rows at 100 / 3 = 33 percent each. The integer division doesn't
                // matter because percent rows share space by ratio.
                int colCount = 1, rowCount = tableLayoutPanel1.Controls.Count / colCount;
                tableLayoutPanel1.ColumnCount = colCount;
                tableLayoutPanel1.RowCount = 3;
                tableLayoutPanel1.ColumnStyles.Clear();
                tableLayoutPanel1.RowStyles.Clear();
                tableLayoutPanel1.Dock = DockStyle.Fill;
                for (int a1 = 0; a1 < colCount; a1 += 1)
                    tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / colCount));
                for (int a2 = 0; a2 < rowCount; a2 += 1)
                    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / rowCount));
                // Styles every side button alike. Margin and Font are assigned twice, and the
                // later values (1 px margin, size 11) are the ones that stay.
                foreach (System.Windows.Forms.Button button in tableLayoutPanel1.Controls.OfType<System.Windows.Forms.Button>())
                {
                    button.Font = new System.Drawing.Font("Georgia", 14);
                    button.Margin = new System.Windows.Forms.Padding(0);
                    button.BackColor = System.Drawing.ColorTranslator.FromHtml("#272324");

                    button.ForeColor = System.Drawing.ColorTranslator.FromHtml("#fff");
                    button.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    int fonts = 11; button.Margin = new Padding(1);
                    button.Font = new Font(button.Font.FontFamily, fonts);

                    button.Text.ToUpper();
                    button.Dock = DockStyle.Fill;
                }


                // The payment options sit in a single row of i columns, so rowCount1 is always 1.
                // Example: three payment settings give three columns of 33 percent each. With no
                // Payment rows, i is 0 and the division throws DivideByZeroException, which the
                // catch logs after the side buttons have already been added and styled.
                int colCount1 = i, rowCount1 = i / colCount1;
                tableLayoutPanel4.ColumnCount = colCount1;
                tableLayoutPanel4.RowCount = rowCount1;
                tableLayoutPanel4.ColumnStyles.Clear();
                tableLayoutPanel4.RowStyles.Clear();
                tableLayoutPanel4.Dock = DockStyle.Fill;
                for (int a1 = 0; a1 < colCount1; a1 += 1)
                    tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / colCount1));
                for (int a2 = 0; a2 < rowCount1; a2 += 1)
                    tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / rowCount1));
                foreach (System.Windows.Forms.RadioButton button in tableLayoutPanel4.Controls.OfType<System.Windows.Forms.RadioButton>())
                {
                    // Payment options start disabled, so a payment can't be picked as soon as the
                    // panel is built.
                    button.Enabled = false;
                    button.TextAlign = ContentAlignment.MiddleCenter;
                    button.Font = new System.Drawing.Font("Sitka Small", 11, FontStyle.Bold);
                    button.ForeColor = System.Drawing.ColorTranslator.FromHtml("#800020");

                    button.AutoSize = true;
                    button.CheckAlign = ContentAlignment.BottomCenter;
                    button.Text.ToUpper();
                    button.Dock = DockStyle.Fill;

                }

            }
            catch (Exception ex)
            {
                // File.AppendText creates ErrorLog.txt in the startup folder if needed. Each entry
                // holds the exception, the time, the method tag and the machine name.
                using (StreamWriter sw = File.AppendText(Application.StartupPath + @"/ErrorLog.txt"))
                {
                    sw.WriteLine(ex.ToString() + "-" + System.DateTime.Now.ToString() + "-setting_load_sidesetting" + SystemInformation.ComputerName.ToString());
                }
            }
        }


        /// <summary>
        /// Shows the referenced form before disposing this one, then runs
        /// Functions.invoice_creation after the form is gone. Failures from that call are ignored.
        /// </summary>
        private void signout_Click(object sender, EventArgs e)
        {
            RefToForm1.Show();
            Dispose();
            try
            {
                functions1.Functions fu = new functions1.Functions();
                fu.invoice_creation();
            }
            catch (System.Exception)
            {

            }
        }
        /// <summary>
        /// Clears the bill through cleardata and reloads the category view only when flagnofooter
        /// is 1. Errors are ignored.
        /// </summary>
        private void billeidt_Click(object sender, EventArgs e)
        {
            try
            {
                this.cleardata();
                if (this.flagnofooter == 1)
                {
                    this.normal_category_Load();
                }
            }
            catch
            {

            }


        }
        private void advance_orders_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {

            }
        }

        /// <summary>
        /// Starts discount entry: it disables accept and cancel, the payment options and print.
        /// Cancel is re-enabled only when disc_given_to already holds something other than empty or
        /// "0". Only a sender named "button20" reads the discount mode from the settings table, and
        /// any other sender just opens the tab. A sender that isn't a Button throws on the cast,
        /// and the error is swallowed.
        /// </summary>
        private void discount_Click(object sender, EventArgs e)
        {


            try
            {
                flagdiscount = 1;
                disc_acceptbutton.Enabled = false;
                discountcancelbutton.Enabled = false;
                foreach (RadioButton bn in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    bn.Enabled = false;
                    // This sits inside the loop, so print is disabled only when at least one
                    // payment option exists.
                    printbuttons.Enabled = false;

                }
                if (disc_given_to.Text != "" && disc_given_to.Text != "0")
                {
                    discountcancelbutton.Enabled = true;
                }
                else
                {
                    discountcancelbutton.Enabled = false;
                }

                Button bn1 = (Button)sender;
                if (bn1.Name.ToString() == "button20")
                {
                    using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        con.Open();
                        // Only the first enabled Discount row is used. Its setting_name picks the
                        // mode: default_discount hides the percent and category pickers,
                        // cat_discount shows the category picker, and flat_discount shows the
                        // percent picker. An unknown name changes nothing.
                        string query1 = "select setting_name from  application_setting where setting_type='Discount' and setting_access='1'";
                        using (SQLiteCommand cmd1 = new SQLiteCommand(query1, con))
                        {
                            DataTable tb1 = new DataTable();
                            SQLiteDataAdapter _adapter1 = new SQLiteDataAdapter(cmd1);
                            _adapter1.Fill(tb1);
                            if (tb1.Rows.Count > 0)
                            {
                                if (tb1.Rows[0][0].ToString() == "default_discount")
                                {
                                    defaultdiscflag = 1;

                                    label16.Visible = false;
                                    categorywisecomBox.Visible = false;
                                    comboBoxdiscpercent.Visible = false;

                                }
                                else if (tb1.Rows[0][0].ToString() == "cat_discount")
                                {
                                    catdiscflag = 1;
                                    categorywisecomBox.Visible = true;
                                    categorywisecomBox.BringToFront();
                                    comboBoxdiscpercent.Visible = false;
                                    comboBoxdiscpercent.SendToBack();

                                }
                                else if (tb1.Rows[0][0].ToString() == "flat_discount")
                                {
                                    flatdiscflag = 1;
                                    comboBoxdiscpercent.Visible = true;
                                    comboBoxdiscpercent.BringToFront();
                                    categorywisecomBox.Visible = false;
                                    categorywisecomBox.SendToBack();

                                }



                            }
                            else
                            {
                                // Shown when no Discount setting has access '1'. The tab control
                                // still opens afterwards.
                                MessageBox.Show("Please create outlet details");
                            }

                        }
                        con.Close();
                    }
                }
                // Only tabPage1 is enabled, which keeps the user on the discount page. tabPage5
                // isn't touched here.
                tabControl1.Visible = true;
                tabControl1.SelectTab(tabPage1);
                tabPage1.Enabled = true;
                tabPage2.Enabled = false;
                tabPage3.Enabled = false;
                tabPage4.Enabled = false;
            }
            catch
            {

            }


        }

        /// <summary>
        /// Clears the bill, optionally reloads categories, and runs the user input panel when
        /// cashierno is 1. It then resets the biscuit categories. Unlike the other handlers, it
        /// shows any exception text in a message box.
        /// </summary>
        private void refresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.cleardata();
                if (this.flagnofooter == 1)
                {
                    this.normal_category_Load();
                }
                if (FormSanthe.cashierno == 1)
                {
                    PointOfSales.user_input frm = new PointOfSales.user_input();
                    // The input form gets the sett field serialized again, not setting_list. Both
                    // come from the same load in application_setting.
                    frm.setting_list = JsonConvert.SerializeObject(this.sett);
                    frm.user_input_panel();

                }
                // The Text match is exact and case-sensitive. The paid category is enabled, the
                // free one disabled, and panel10's product buttons are cleared once for each
                // match.
                foreach (Control ctrl in catdisplay.Controls)
                {
                    if (ctrl.Text == "PAID BISCUITS")
                    {
                        ctrl.Enabled = true;
                        Form1.clear_product_buttons(panel10);
                    }
                }
                foreach (Control ctrls in catdisplay.Controls)
                {
                    if (ctrls.Text == "FREE BISCUITS")
                    {
                        ctrls.Enabled = false;
                        Form1.clear_product_buttons(panel10);
                    }
                }
            }
            catch (Exception ae)
            {
                MessageBox.Show(ae.ToString());
            }
        }
    }
}
