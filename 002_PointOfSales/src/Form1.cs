/*
 * Main sales window, built as a partial WinForms class that holds the shared state of the billing
 * screen in many public fields. The constructor creates the controls first, then copies the login
 * values, loads the application settings and catalogue data, and reads the outlet row from the
 * local SQLite database. It then shows the invoice prefix with the date, loads optional icon
 * images from the startup folder, and clips many controls to rounded shapes built by GetRoundPath.
 * The file also has small memory helpers that force a garbage collection or set a minimum working
 * set, and most of its steps swallow their own exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;

using System.Diagnostics;

namespace PointOfSales
{
    public partial class Form1 : Form
    {
        public int defaultdiscflag = 0;
        public int catdiscflag = 0;
        public int flatdiscflag = 0;

        public int flagSwiggy = 0;
        public int flagZomatto = 0;
        public int flagOthers = 0;
        public string cash;
        public int flagdiscount = 0;
        public string getbranchname;

        public int autodiscount = 0;
        public int categorydiscount = 0;
        public int flatdiscount = 0;

        public int flagfserverinsert = 0;
        public int flagclose = 0;
        public int basicflag = 0;
        public int disckeyflag = 0;
        public int multiaccess = 0;
        //login user details
        public string login_user_name;
        /// <summary>
        /// Set in the constructor from LoginForm.branch_names, so the login form must fill that
        /// static value before this form is built.
        /// </summary>
        public string getusername;
        public string getsaleslist;
        public int getuserid;
        public string user_mobile_no;

        //login section

        public int flagcat = 0;
        public int flagproduct = 0;
        public int flagusers = 0;
        public int flagoutlet = 0;
        public int flagcredit = 0;
        public int flagmaster = 0;
        public int flagappsetting = 0;
        public int flagcombination = 0;
        public int IsRecordUpdated = 0;
        /// <summary>
        /// Evaluated once when the instance is created. The month is padded to two digits but the
        /// day is not, so the fifth day of March ends in "-03-5". display_date below pads both
        /// parts.
        /// </summary>
        public string current_date = DateTime.Now.ToString("yyyy-MM-d");
        public string display_date = DateTime.Now.ToString("dd-MM-yyyy");

        public int tokenyes = 0;
        public int tokenno = 0;

        //NC payment settings

        public int flagnc_module = 0;
        public int flagqty_zero = 0;
        public int flagprice_zero = 0;

        //cashier number
        public int cashierno = 0;
        public int advancetype = 0;
        public int advancetypetrue = 0;

        public string c_name="";
        public string c_phone = "";
        public int flag_cust = 0;

        RadioButton btn = new RadioButton();
        /// <summary>
        /// The constructor declares a local variable with this same name to hold the invoice
        /// prefix, so this field keeps its initial 0 there.
        /// </summary>
        public int in_no = 0;

        public int pre_print = 0;

        #region variables
        public string api_key = string.Empty;
        public string sender_id = string.Empty;
        public string mobile_no = string.Empty;
        public string branch_name = string.Empty;
        public string branch_title = string.Empty;
        public string status = string.Empty;
        public string link = string.Empty;
        public string owner_num = string.Empty;
        public string admin_num = string.Empty;
        public int owner_sms = 0;
        public string dayend_link = string.Empty;
        public int flagzero = 0;
        public int flagone = 0;
        public int isUpdated = 0;
        public double freesum = 0;
        // Create a StringBuilder to accumulate the numbers
        public StringBuilder numberList = new StringBuilder();
        public string freeitems = "";
        public String logoutsms = "0";
        #endregion

        public string customer_names;
        public string customer_phones;
        public string categoty_list;
        public string normal_list;
        public string other_list;
        public string prodcts_list;
        public string prodcts_list_swiggy;
        public string screenWidth;
        public string screenHeight;
        public int use_image = 0;
        /// <summary>
        /// JSON form of sett, written by application_setting; it stays null if that method fails
        /// before serialising.
        /// </summary>
        public string setting_list;
        /// <summary>
        /// Starts as an empty list; application_setting replaces it with the active settings rows
        /// and leaves it empty if the query or a row conversion throws.
        /// </summary>
        List<Settings> sett = new List<Settings>();
        public string topsales_list;
        public string topothersales_list;

        List<category> normal = new List<category>();
        public int m1 = 0;
        List<other_category> others = new List<other_category>();
        List<product> products = new List<product>();
        public int m = 5;
        List<product> swiggyproducts = new List<product>();
        List<topsales> topsales = new List<topsales>();
        public double BASIC = 0;
        public double NQTY = 0;
        public int rwindx = 0;
        public int flagqty = 0;
        public double qtychage = 0;
        public int colindx;

        /// <summary>
        /// A separate, empty Form object created with every Form1 instance; it is not this window.
        /// </summary>
        public Form form = new Form();

        public System.Windows.Forms.Button sigoutbutton;
        public Button billeditbutton;
        public Button socialorderbutton;
        public Button advanceorderbutton;
        public Button discountbutton;
        public Button refreshbutton;
        public Button printbuttons;
        public Button santhebutton;

        List<secondsection> mainbills = new List<secondsection>();
        List<Items_second> bill_items = new List<Items_second>();

        /// <summary>
        /// Static, so it is shared by every Form1 instance and keeps its value after a form closes,
        /// for the life of the process.
        /// </summary>
        public static string multi_payment;
        public string crediorders;
        public string adv_orders;
        public string sDate;
        public DateTime datevalue;
        public string dy;
        public string mn;
        public int year;

        #region invoice number details
        public string invs_time;
        public string invs_date;
        public string invs_nos;
        public string mode_of_payment;
        #endregion

        /// <summary>
        /// Remains null unless emptyCart.PNG exists in the startup folder when the constructor
        /// runs.
        /// </summary>
        public System.Drawing.Image cart_img;
        public System.Drawing.Image panel_image;
        public System.Drawing.Image internet;
        public System.Drawing.Image no_internet;
        /// <summary>
        /// The up and down arrow images become the backgrounds of button23 to button26; a missing
        /// file leaves the field null and those buttons without an image.
        /// </summary>
        public System.Drawing.Image up_image;
        public System.Drawing.Image down_image;
        public int n,no;
        public string billaty;
        public string basicamount;
        #region
        private TableLayoutPanel maintableLayout;
        private TableLayoutPanel top_header;
        private TableLayoutPanel centerpanel;
        private Button button23;
        private Button button24;
        private Button button25;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Button sumtaotatal;
        private Button sumqty;
        private Button sumtax;
        private Button sumbasic;
        private TableLayoutPanel tableLayoutPanel4;
        private RadioButton radioButton3;
        private Panel panel4;
        private Panel multipanel;
        private TableLayoutPanel tableLayoutPanel5;
        private Button multi_accept;
        private TextBox multi_card;
        private Label label3;
        private TextBox multi_cash;
        private Label label2;
        private TextBox bill_amount;
        private Label label1;
        private Label label4;
        private TextBox multi_balance;
        private Label label5;
        private TextBox multi_paytm;
        private Label label6;
        private Panel nc_panel;
        private TextBox nc_cust_phone;
        private Label label9;
        private Label label10;
        private TextBox nc_cust_name;
        private Label label11;
        private Button nc_accept;
        private TableLayoutPanel tableLayoutPanel6;
        private Label label12;
        private Panel discountpanel;
        private TextBox item_qty_no;
        private TableLayoutPanel tableLayoutPanel7;
        private RichTextBox itemsearch;
        private RichTextBox richTextBox1;
        private TextBox disc_given_by;
        private Button disc_acceptbutton;
        private ComboBox comboBoxdiscpercent;
        private TextBox disc_given_to;
        private Panel panel1;
        private Panel catspanel;
        private TextBox total_sgst_amount;
        private TextBox total_cgst_amount;
        private TextBox total_sales_amount_nodiscount;
        private TextBox total_tax_amount;
        private TextBox total_discount_sales_amount;
        private TextBox total_discount_tax_amount;
        private TextBox total_discount_taxable_amount;
        private TextBox total_discount_amount;
        private TextBox total_basic_sum;
        private TextBox total_discount_cgst_amount;
        private TextBox total_discount_sgst_amount;
        private ComboBox catdiscountcombo;
        private Button discountcancelbutton;
        private Panel socialpanel;
        private TableLayoutPanel tableLayoutPanel10;
        private Label label13;
        private TextBox idtextBox;
        private Label label23;
        private TextBox nametextBox;
        private Label label24;
        private Button button13;
        private ComboBox nc_approved_by;
        private Button button26;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel6;
        private Panel panel7;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Panel disc_panels;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel14;
        private Label label7;
        private Label label14;
        private Label label15;
        private Label label16;
        private TableLayoutPanel tableLayoutPanel15;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel17;
        private Label label17;
        private Panel panel9;
        private Button discount_accept;
        private Button button30;
        private Button button21;
        private Button button31;
        private Button button36;
        private Button button35;
        private Button button34;
        private Button button33;
        private Button button32;
        private Button button29;
        private Button button28;
        private Button button27;
        private Button button22;
        private ComboBox categorywisecomBox;
        private DataGridViewImageColumn add;
        private DataGridViewTextBoxColumn item;
        private DataGridViewButtonColumn Basc;
        private DataGridViewButtonColumn quantity;
        private DataGridViewTextBoxColumn basic_sum;
        private DataGridViewImageColumn close;
        private DataGridViewImageColumn decrease;
        private DataGridViewTextBoxColumn tax_percentage;
        private DataGridViewTextBoxColumn tax_amount;
        private DataGridViewTextBoxColumn sgst_tax_perce;
        private DataGridViewTextBoxColumn sgst_amount;
        private DataGridViewTextBoxColumn cgst_percent;
        private DataGridViewTextBoxColumn cgst_amount;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn uom;
        private DataGridViewTextBoxColumn pro_code;
        private DataGridViewTextBoxColumn disc_per;
        private DataGridViewTextBoxColumn tax_sum;
        private DataGridViewTextBoxColumn cgst_sum;
        private DataGridViewTextBoxColumn sgst_sum;
        private DataGridViewTextBoxColumn total_sales_amount;
        private DataGridViewTextBoxColumn disc_amt;
        private DataGridViewTextBoxColumn disc_taxable;
        private DataGridViewTextBoxColumn disc_tax_amt;
        private DataGridViewTextBoxColumn disc_sgst_amt;
        private DataGridViewTextBoxColumn disc_cgst_amt;
        private DataGridViewTextBoxColumn disc_total_sales_amt;
        private DataGridViewTextBoxColumn itemid;
        private DataGridViewTextBoxColumn pr_cat_id;
        private DataGridViewTextBoxColumn branchname;
        private DataGridViewTextBoxColumn tokensvalue;
        private DataGridViewTextBoxColumn tokengrp;
        private DataGridViewTextBoxColumn stock;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn product_no;
        public TableLayoutPanel tableLayoutPanel9;
        private DataGridViewTextBoxColumn sales_count;
        #endregion

        private ComboBox nc_type;
        
        private TabPage tabPage5;
        private Panel advance_panel;
        private Button advance_accept;
        private TableLayoutPanel tableLayoutPanel18;
        private Label label19;
        private TableLayoutPanel tableLayoutPanel11;
        private TextBox advance_order_no;
        private TextBox advance_mobile;
        private Label label8;
        private Label label18;
        private Label label20;
        private Label label21;
        private TextBox adnance_cust;
        public DataGridView Cartdataview;
        private DateTimePicker advance_order_date;
        public TableLayoutPanel catdisplay;
        private Label label22;
        public FlowLayoutPanel panel11;
        private Button button12;
        private Button button14;
        private Button button15;
        private Button button17;
        private Button button18;
        private BackgroundWorker backgroundWorker2;
        private BackgroundWorker backgroundWorker3;
        private BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private TableLayoutPanel tableLayoutPanel13;
        public Label label29;
        private Label label30;
        private Button button1;
        private Button button2;
        private Label time_label;
        private Button button3;
        private TableLayoutPanel tableLayoutPanel19;
        private Label label31;
        private DateTimePicker dateTimePicker1;
        public Label loged_details;
        private Label label36;
        private Label label33;
        public Label label37;
        public Label label34;
        /// <summary>
        /// Designer container for components; it is null here and created only if the designer code
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// GDI function that builds a rounded-rectangle region from a bounding box and an ellipse
        /// size, and returns a region handle. A caller owns that handle and releases it with
        /// DeleteObject unless it passes the handle to a window.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr CreateRoundRectRgn(int nLeftRect, // x-coordinate of upper-left corner
        int nTopRect,  // y-coordinate of upper-left corner
        int nRightRect, // x-coordinate of lower-right corner
        int nBottomRect, // y-coordinate of lower-right corner
        int nWidthEllipse, // width of ellipse
        int nHeightEllipse // height of ellipse
        );
        /// <summary>
        /// Builds a closed outline with a quarter arc at each corner. Each arc's bounding square
        /// has side radius, and the straight edges start and end radius/5 in from the corners.
        /// GraphicsPath links each segment to the next with a straight line, so the figure stays
        /// connected even where an arc's end and the next line's start differ.
        /// </summary>
        public GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            // Inset of the straight edges, e.g. radius 30 gives r = 6. For Rect (0,0,100,40) the
            // top edge runs from x 6 to 94, and the corner arcs sit in 30×30 squares at (0,0),
            // (70,0), (70,10) and (0,10).
            float r = radius / 5.0F;

            GraphicsPath roundPath = new GraphicsPath();

            // GDI+ angles run clockwise from the positive x-axis, so 180 with a 90 sweep draws the
            // top-left corner. 270, 0 and 90 then give the top-right, bottom-right and bottom-left
            // corners, which keeps the outline going clockwise.
            roundPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            roundPath.AddLine(Rect.X + r, Rect.Y, Rect.Width - r, Rect.Y);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            roundPath.AddLine(Rect.Width, Rect.Y + r, Rect.Width, Rect.Height - r);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            roundPath.AddLine(Rect.Width - r, Rect.Height, Rect.X + r, Rect.Height);
            roundPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            roundPath.AddLine(Rect.X, Rect.Height - r, Rect.X, Rect.Y + r);
            // Closes the figure so a Region built from it is filled as one shape.
            roundPath.CloseFigure();

            return roundPath;
        }
      
        /// <summary>
        /// Catches any exception from the base resize and layout work and discards it, so an error
        /// while docking or laying out child controls during a resize never reaches the message
        /// loop.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                base.OnResize(e);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Win32 call that sets the minimum and maximum working-set size of a process handle. It
        /// returns false on failure, and because SetLastError is true the error code can be read
        /// with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);
        /// <summary>
        /// Returns a pseudo-handle for the calling process; that handle does not need to be closed.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Forces a full collection and then blocks until queued finalizers have run. The order
        /// matters because objects released only by a finalizer become collectable only after the
        /// wait; any exception is discarded.
        /// </summary>
        public void collect_garbage()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch { }
        }
        public static void FlushMemory()
        {
            try
            {
                // The Process object is not disposed here, so its handle is released later by the
                // garbage collector.
                Process prs = Process.GetCurrentProcess();
                // Asks the OS to keep at least 300000 bytes (about 293 KB) of this process
                // resident.
                prs.MinWorkingSet = (System.IntPtr)300000;
            }
            catch (Exception)
            {
                // Mono cannot set the working set (Win32Exception); the hint is skipped, so the
                // reset that calls this still runs.
            }
        }


        #region form
        public Form1()
        {
            
            // Creates every control and component; it must run before any of the lines below,
            // since they all read or set controls that are null until then.
            InitializeComponent();
            // Runs after the controls exist and before any settings or catalogue data are loaded.
            wire_sync_worker();
            getbranchname = LoginForm.branch_names;
            // Login name and mobile number are copied once from LoginForm's static fields. A later
            // login changes this form only if these fields are set again.
            login_user_name = LoginForm.login_user_name;
            user_mobile_no = LoginForm.mobile;

            // Outside the try below; it catches its own exceptions, so a settings failure never
            // stops construction.
            application_setting();

            // One try covers all six loaders, in this order. If one throws, every loader after it
            // is skipped and the error is dropped, so the window can open with only part of the
            // category and product data.
            try
            {
                normal_category();
                other_category();
                network_setting();
                load_product();
                load_product_swiggy();
                normal_category_Load();
            }
            catch
            {
            }
            

            this.Location = new Point(0, 0);

            // The working area leaves out the taskbar, so the window fills the usable primary
            // screen from the top-left corner.
            this.Size = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;

            // panel7 is docked to fill and brought to the front, so it covers the other panels
            // when the form first shows.
            panel7.Visible = true;
            panel7.Dock = DockStyle.Fill;
            tableLayoutPanel12.Dock = DockStyle.Fill;
            panel7.BringToFront();

            catdiscountcombo.Visible = false;

            #region outlet address
            // A missing "localdatabase" connection string or a failed query here is not caught, so
            // the constructor throws and the form is never built.
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            { conn.Close(); conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "select branch_title,org_name,land_no,mobile,gstin_no,address1,address2,website_name,cin_no,invoice_prefix from outlet_deatils";
                cmd.ExecuteNonQuery();
                SQLiteDataAdapter dah = new SQLiteDataAdapter(cmd);
                // Fill adds rows to the static Class1.outlet_details table. Because the table is
                // shared, each new Form1 appends the outlet rows again, and row 0 stays the first
                // row loaded.
                dah.Fill(Class1.outlet_details);
                conn.Close();
            }
            // Column index 9 is invoice_prefix, the tenth name in the select list above. If
            // outlet_deatils has no rows, Rows[0] throws IndexOutOfRangeException and construction
            // fails. This local hides the in_no field of the same name.
            string in_no = Class1.outlet_details.Rows[0][9].ToString();

            #endregion
            // Shows the prefix, a spaced dash and the date with a three-letter month, e.g. prefix
            // INV gives "INV - 05-Mar-" followed by the four-digit year. It is set once and not
            // refreshed here.
            loged_details.Text = in_no + " - " + DateTime.Now.ToString("dd-MMM-yyyy");
            // 12-hour clock with an AM/PM marker, taken at construction.
            time_label.Text = DateTime.Now.ToString("hh:mm tt");

            advance_order_date.Format = DateTimePickerFormat.Custom;
            advance_order_date.CustomFormat = "dd-MM-yyyy";
            advance_order_date.Value = DateTime.Now;
            // Dates before today can't be picked for an advance order. Value is set to now first,
            // which is never below today's MinDate, so the order of these two lines does not
            // throw.
            advance_order_date.MinDate = DateTime.Today.Date;

            // Each image is optional and is loaded only if its file exists. Image.FromFile keeps
            // the file open for as long as the image is alive.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "/emptyCart.PNG") == true)
            {
                cart_img = Image.FromFile(System.Windows.Forms.Application.StartupPath + "/emptyCart.png");
            }
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "/wifi.png") == true)
            {
                internet = Image.FromFile(System.Windows.Forms.Application.StartupPath + "/wifi.png");
            }
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "/no_wifi.png") == true)
            {
                no_internet = Image.FromFile(System.Windows.Forms.Application.StartupPath + "/no_wifi.png");
            }
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "/up_ico.png") == true)
            {
                up_image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "/up_ico.png");
            }
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "/down_ico.png") == true)
            {
                down_image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "/down_ico.png");
            }
            // Both pairs of scroll buttons share the same two Image objects, so disposing one
            // image would affect all four buttons.
            button23.BackgroundImage = down_image;
            button23.BackgroundImageLayout = ImageLayout.Stretch;
            button24.BackgroundImage = up_image;
            button24.BackgroundImageLayout = ImageLayout.Stretch;

            button25.BackgroundImage = down_image;
            button25.BackgroundImageLayout = ImageLayout.Stretch;
            button26.BackgroundImage = up_image;
            button26.BackgroundImageLayout = ImageLayout.Stretch;

            // A Region clips painting and mouse input to the rounded path. It uses the control's
            // size at this moment, and the using block disposes only the path, not the new Region.
            using (GraphicsPath gfxPath = GetRoundPath(new RectangleF(0, 0, richTextBox1.Width, richTextBox1.Height), 30))
                this.richTextBox1.Region = new Region(gfxPath);

            using (GraphicsPath gPath = GetRoundPath(new RectangleF(0, 0, button23.Width, button23.Height), 30))
                this.button23.Region = new System.Drawing.Region(gPath);

            using (GraphicsPath grPath = GetRoundPath(new RectangleF(0, 0, button24.Width, button24.Height), 30))
                this.button24.Region = new System.Drawing.Region(grPath);

            using (GraphicsPath gfxPath = GetRoundPath(new RectangleF(0, 0, button25.Width, button25.Height), 30))
                this.button25.Region = new System.Drawing.Region(gfxPath);

            using (GraphicsPath grPath = GetRoundPath(new RectangleF(0, 0, button26.Width, button26.Height), 30))
                this.button26.Region = new System.Drawing.Region(grPath);

            using (GraphicsPath gfxPath = GetRoundPath(new RectangleF(0, 0, label22.Width, label22.Height), 30))
                this.label22.Region = new Region(gfxPath);

            using (GraphicsPath gPath = GetRoundPath(new RectangleF(0, 0, button1.Width, button1.Height), 30))
                this.button1.Region = new System.Drawing.Region(gPath);

            using (GraphicsPath grPath = GetRoundPath(new RectangleF(0, 0, loged_details.Width, loged_details.Height), 30))
                this.loged_details.Region = new Region(grPath);

            using (GraphicsPath grPaths = GetRoundPath(new RectangleF(0, 0, time_label.Width, time_label.Height), 30))
                this.time_label.Region = new Region(grPaths);

            // The foreach casts every child to Button, so any child control of another type in
            // catdisplay throws InvalidCastException out of the constructor. The same rule holds
            // for panel11 and tableLayoutPanel1 below.
            foreach (Button ctln in catdisplay.Controls)
            {
                // Category buttons start the path at (1,4) with radius 25, which gives a smaller
                // corner than the 30 used for single controls.
                using (GraphicsPath grPath = GetRoundPath(new RectangleF(1, 4, ctln.Width, ctln.Height), 25))
                    ctln.Region = new Region(grPath);
            }

            foreach (Button ctlin in panel11.Controls)
            {
                using (GraphicsPath grPath = GetRoundPath(new RectangleF(2, 2, ctlin.Width, ctlin.Height), 30))
                    ctlin.Region = new Region(grPath);
            }

            // Radius 50 gives these buttons the largest corners on the form, with an arc square of
            // 50 and straight edges inset by 10.
            foreach (Button ctlo in tableLayoutPanel1.Controls)
            {
                using (GraphicsPath grPath = GetRoundPath(new RectangleF(2, 2, ctlo.Width, ctlo.Height), 50))
                    ctlo.Region = new Region(grPath);
            }

            using (GraphicsPath grPath = GetRoundPath(new RectangleF(0, 0, button3.Width, button3.Height), 30))
                this.button3.Region = new Region(grPath);
        }
      
        #region application setting
        /// <summary>
        /// Reads the enabled settings into sett and setting_list, then calls
        /// setting_load_sidesetting. Any exception, from the connection string, the query or a row
        /// conversion, is discarded, and that also skips setting_load_sidesetting.
        /// </summary>
        public void application_setting()
        {

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    connection.Open();
                    // Only rows whose status is exactly 'Active' and whose setting_access is not
                    // the text '0' are returned. A NULL setting_access fails the != test in SQL,
                    // so those rows are left out too.
                    string checkInvoiceQuery = "SELECT app_setting_id,setting_name,setting_type,setting_access,setting_title FROM application_setting where setting_access !='0' and status='Active'";
                    using (SQLiteCommand checkInvoiceCmd = new SQLiteCommand(checkInvoiceQuery, connection))
                    {
                        DataTable dataTable = new DataTable();
                        SQLiteDataAdapter adapter = new SQLiteDataAdapter(checkInvoiceCmd);
                        adapter.Fill(dataTable);
                        // Convert.ToInt32 throws on a NULL app_setting_id. That aborts the whole
                        // list, so sett keeps its previous value.
                        sett = dataTable.Rows
                            .Cast<DataRow>()
                            .Select(row => new Settings
                            {
                                app_setting_id = Convert.ToInt32(row["app_setting_id"]),
                                setting_name = row["setting_name"].ToString(),
                                setting_access = row["setting_access"].ToString(),
                                setting_type = row["setting_type"].ToString(),
                                setting_title = row["setting_title"].ToString()
                            })
                            .ToList();
                        // Serialises the new list, so setting_list always matches the sett
                        // assigned on the line before.
                        setting_list = JsonConvert.SerializeObject(sett);
                    }
                    connection.Close();
                    // Runs inside the using block but after Close, and only when every step above
                    // succeeded.
                    setting_load_sidesetting();
                }
            }
            catch { }
            
        }
        #endregion

        private void myBtn_GotFocus(object sender, EventArgs e)
        {
        }
        private void myBtn_LostFocus(object sender, EventArgs e)
        {


        }

        #endregion
    }
}
