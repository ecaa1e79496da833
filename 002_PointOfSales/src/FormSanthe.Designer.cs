namespace PointOfSales
{
    partial class FormSanthe
    {
        /// <summary>
        /// Frees the components (timer3) and the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header row (branch and date, exit), then the cart with its totals, payment modes and the
        /// hidden payment tabs, the product panel with the search keys, the side buttons (made in
        /// code into tableLayoutPanel1), and the category row (catdisplay, filled in code).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.maintableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.c = new System.Windows.Forms.TableLayoutPanel();
            this.loged_details = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.button38 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.centerpanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.Cartdataview = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.sumbasic = new System.Windows.Forms.Button();
            this.sumqty = new System.Windows.Forms.Button();
            this.sumtax = new System.Windows.Forms.Button();
            this.sumtaotatal = new System.Windows.Forms.Button();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.swigggypanel = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.itemsearch = new System.Windows.Forms.RichTextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.button23 = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.button26 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.catdisplay = new System.Windows.Forms.TableLayoutPanel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.disc_panels = new System.Windows.Forms.Panel();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.disc_given_by = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.disc_given_to = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxdiscpercent = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.categorywisecomBox = new System.Windows.Forms.ComboBox();
            this.catdiscountcombo = new System.Windows.Forms.ComboBox();
            this.disc_acceptbutton = new System.Windows.Forms.Button();
            this.discountcancelbutton = new System.Windows.Forms.Button();
            this.discountpanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.button21 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.button29 = new System.Windows.Forms.Button();
            this.button30 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.button33 = new System.Windows.Forms.Button();
            this.button35 = new System.Windows.Forms.Button();
            this.button34 = new System.Windows.Forms.Button();
            this.button36 = new System.Windows.Forms.Button();
            this.item_qty_no = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.discount_accept = new System.Windows.Forms.Button();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.nc_panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.nc_type = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.nc_cust_name = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nc_cust_phone = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.nc_approved_by = new System.Windows.Forms.ComboBox();
            this.nc_accept = new System.Windows.Forms.Button();
            this.multipanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.bill_amount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.multi_cash = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.multi_card = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.multi_paytm = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.multi_balance = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.multi_accept = new System.Windows.Forms.Button();
            this.socialpanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.idtextBox = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.nametextBox = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.advance_panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.adnance_cust = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.advance_mobile = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.advance_order_no = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.advance_order_date = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.advance_accept = new System.Windows.Forms.Button();
            this.catspanel = new System.Windows.Forms.Panel();
            this.total_sgst_amount = new System.Windows.Forms.TextBox();
            this.total_cgst_amount = new System.Windows.Forms.TextBox();
            this.total_sales_amount_nodiscount = new System.Windows.Forms.TextBox();
            this.total_tax_amount = new System.Windows.Forms.TextBox();
            this.total_discount_sales_amount = new System.Windows.Forms.TextBox();
            this.total_discount_tax_amount = new System.Windows.Forms.TextBox();
            this.total_discount_taxable_amount = new System.Windows.Forms.TextBox();
            this.total_discount_amount = new System.Windows.Forms.TextBox();
            this.total_basic_sum = new System.Windows.Forms.TextBox();
            this.total_discount_cgst_amount = new System.Windows.Forms.TextBox();
            this.total_discount_sgst_amount = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.@add = new System.Windows.Forms.DataGridViewButtonColumn();
            this.item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Basc = new System.Windows.Forms.DataGridViewButtonColumn();
            this.quantity = new System.Windows.Forms.DataGridViewButtonColumn();
            this.basic_sum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.close = new System.Windows.Forms.DataGridViewImageColumn();
            this.decrease = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tax_percentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tax_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sgst_tax_perce = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sgst_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgst_percent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgst_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pro_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_per = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tax_sum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgst_sum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sgst_sum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.total_sales_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_taxable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_tax_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_sgst_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_cgst_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disc_total_sales_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pr_cat_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branchname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tokensvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tokengrp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.product_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.maintableLayout.SuspendLayout();
            this.c.SuspendLayout();
            this.centerpanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.swigggypanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.catdisplay.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.disc_panels.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.discountpanel.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.nc_panel.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.multipanel.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.socialpanel.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.advance_panel.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.catspanel.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cartdataview)).BeginInit();
            this.SuspendLayout();
            //
            // maintableLayout
            //
            this.maintableLayout.ColumnCount = 1;
            this.maintableLayout.RowCount = 3;
            this.maintableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maintableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.maintableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.maintableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.0F));
            this.maintableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.0F));
            this.maintableLayout.Name = "maintableLayout";
            this.maintableLayout.Controls.Add(this.c);
            this.maintableLayout.Controls.Add(this.centerpanel);
            this.maintableLayout.Controls.Add(this.catdisplay);
            //
            // c
            //
            this.c.ColumnCount = 10;
            this.c.RowCount = 1;
            this.c.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.0F));
            this.c.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.0F));
            this.c.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.c.Name = "c";
            this.c.Controls.Add(this.loged_details);
            this.c.Controls.Add(this.label22);
            this.c.Controls.Add(this.label25);
            this.c.Controls.Add(this.label26);
            this.c.Controls.Add(this.label27);
            this.c.Controls.Add(this.label28);
            this.c.Controls.Add(this.button12);
            this.c.Controls.Add(this.button38);
            this.c.Controls.Add(this.button18);
            this.c.Controls.Add(this.button17);
            //
            // loged_details
            //
            this.loged_details.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loged_details.Text = "";
            this.loged_details.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.loged_details.Font = new System.Drawing.Font("Georgia", 12F, System.Drawing.FontStyle.Bold);
            this.loged_details.Name = "loged_details";
            //
            // label22
            //
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.Text = "SANTHE";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label22.Name = "label22";
            //
            // label25
            //
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.Text = "";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label25.Name = "label25";
            //
            // label26
            //
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Text = "";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label26.Name = "label26";
            //
            // label27
            //
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.Text = "";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label27.Name = "label27";
            //
            // label28
            //
            this.label28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label28.Text = "";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label28.Name = "label28";
            //
            // button12
            //
            this.button12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button12.Text = "";
            this.button12.Name = "button12";
            //
            // button38
            //
            this.button38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button38.Text = "";
            this.button38.Name = "button38";
            //
            // button18
            //
            this.button18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button18.Text = "";
            this.button18.Name = "button18";
            this.button18.Click += new System.EventHandler(this.button18_Click);
            //
            // button17
            //
            this.button17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button17.Text = "EXIT";
            this.button17.Name = "button17";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            //
            // centerpanel
            //
            this.centerpanel.ColumnCount = 3;
            this.centerpanel.RowCount = 1;
            this.centerpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.0F));
            this.centerpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.0F));
            this.centerpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.centerpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.centerpanel.Name = "centerpanel";
            this.centerpanel.Controls.Add(this.tableLayoutPanel3);
            this.centerpanel.Controls.Add(this.panel2);
            this.centerpanel.Controls.Add(this.panel9);
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.0F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.0F));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Controls.Add(this.Cartdataview);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2);
            this.tableLayoutPanel3.Controls.Add(this.panel4);
            this.tableLayoutPanel3.Controls.Add(this.tabControl1);
            //
            // Cartdataview
            //
            this.Cartdataview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cartdataview.AllowUserToAddRows = false;
            this.Cartdataview.AllowUserToDeleteRows = false;
            this.Cartdataview.RowHeadersVisible = false;
            this.Cartdataview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Cartdataview.BackgroundColor = System.Drawing.Color.White;
            this.Cartdataview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.@add, this.item, this.Basc, this.quantity, this.basic_sum, this.close, this.decrease, this.tax_percentage, this.tax_amount, this.sgst_tax_perce, this.sgst_amount, this.cgst_percent, this.cgst_amount, this.price, this.uom, this.pro_code, this.disc_per, this.tax_sum, this.cgst_sum, this.sgst_sum, this.total_sales_amount, this.disc_amt, this.disc_taxable, this.disc_tax_amt, this.disc_sgst_amt, this.disc_cgst_amt, this.disc_total_sales_amt, this.itemid, this.pr_cat_id, this.branchname, this.tokensvalue, this.tokengrp, this.type, this.product_no});
            this.Cartdataview.Name = "Cartdataview";
            this.Cartdataview.Click += new System.EventHandler(this.Cartdataview_Click);
            this.Cartdataview.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Cartdataview_CellContentClick);
            this.Cartdataview.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Cartdataview_CellPainting);
            this.Cartdataview.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Cartdataview_CellValueChanged);
            this.Cartdataview.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Cartdataview_CellBeginEdit);
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Controls.Add(this.sumbasic);
            this.tableLayoutPanel2.Controls.Add(this.sumqty);
            this.tableLayoutPanel2.Controls.Add(this.sumtax);
            this.tableLayoutPanel2.Controls.Add(this.sumtaotatal);
            this.tableLayoutPanel2.Controls.Add(this.radioButton3);
            //
            // sumbasic
            //
            this.sumbasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sumbasic.Text = "0";
            this.sumbasic.Name = "sumbasic";
            //
            // sumqty
            //
            this.sumqty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sumqty.Text = "0";
            this.sumqty.Name = "sumqty";
            //
            // sumtax
            //
            this.sumtax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sumtax.Text = "0";
            this.sumtax.Name = "sumtax";
            //
            // sumtaotatal
            //
            this.sumtaotatal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sumtaotatal.Text = "0";
            this.sumtaotatal.Name = "sumtaotatal";
            //
            // radioButton3
            //
            this.radioButton3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton3.Text = "NC";
            this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            this.radioButton3.Click += new System.EventHandler(this.radioButton3_Click);
            //
            // panel4
            //
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.Controls.Add(this.tableLayoutPanel4);
            this.panel4.Controls.Add(this.swigggypanel);
            this.panel4.Controls.Add(this.catspanel);
            //
            // tableLayoutPanel4
            //
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            //
            // swigggypanel
            //
            this.swigggypanel.ColumnCount = 1;
            this.swigggypanel.RowCount = 1;
            this.swigggypanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.swigggypanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.swigggypanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.swigggypanel.Visible = false;
            this.swigggypanel.Name = "swigggypanel";
            //
            // tabControl1
            //
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Visible = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            //
            // panel2
            //
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.Controls.Add(this.panel10);
            this.panel2.Controls.Add(this.tableLayoutPanel7);
            //
            // panel10
            //
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.AutoScroll = true;
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Name = "panel10";
            //
            // tableLayoutPanel7
            //
            this.tableLayoutPanel7.ColumnCount = 6;
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Height = 40;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Controls.Add(this.itemsearch);
            this.tableLayoutPanel7.Controls.Add(this.button13);
            this.tableLayoutPanel7.Controls.Add(this.button14);
            this.tableLayoutPanel7.Controls.Add(this.button15);
            this.tableLayoutPanel7.Controls.Add(this.button24);
            this.tableLayoutPanel7.Controls.Add(this.button23);
            //
            // itemsearch
            //
            this.itemsearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemsearch.Multiline = false;
            this.itemsearch.Name = "itemsearch";
            //
            // button13
            //
            this.button13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button13.Text = ".";
            this.button13.Name = "button13";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            //
            // button14
            //
            this.button14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button14.Text = ",";
            this.button14.Name = "button14";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            //
            // button15
            //
            this.button15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button15.Text = "SPACE";
            this.button15.Name = "button15";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            //
            // button24
            //
            this.button24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button24.Text = "UP";
            this.button24.Name = "button24";
            this.button24.Click += new System.EventHandler(this.button24_Click);
            //
            // button23
            //
            this.button23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button23.Text = "DOWN";
            this.button23.Name = "button23";
            this.button23.Click += new System.EventHandler(this.button23_Click);
            //
            // panel9
            //
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Name = "panel9";
            this.panel9.Controls.Add(this.tableLayoutPanel1);
            this.panel9.Controls.Add(this.tableLayoutPanel17);
            this.panel9.Controls.Add(this.panel5);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // tableLayoutPanel17
            //
            this.tableLayoutPanel17.ColumnCount = 2;
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel17.Height = 50;
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.Controls.Add(this.button26);
            this.tableLayoutPanel17.Controls.Add(this.button25);
            //
            // button26
            //
            this.button26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button26.Text = "ROW UP";
            this.button26.Name = "button26";
            this.button26.Click += new System.EventHandler(this.button26_Click);
            //
            // button25
            //
            this.button25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button25.Text = "ROW DOWN";
            this.button25.Name = "button25";
            this.button25.Click += new System.EventHandler(this.button25_Click);
            //
            // catdisplay
            //
            this.catdisplay.ColumnCount = 6;
            this.catdisplay.RowCount = 1;
            this.catdisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catdisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.catdisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.catdisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.catdisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.catdisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.catdisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.catdisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.catdisplay.Name = "catdisplay";
            //
            // tabPage1
            //
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Controls.Add(this.disc_panels);
            this.tabPage1.Controls.Add(this.discountpanel);
            //
            // tabPage2
            //
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Controls.Add(this.nc_panel);
            //
            // tabPage3
            //
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Controls.Add(this.multipanel);
            //
            // tabPage4
            //
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Controls.Add(this.socialpanel);
            //
            // tabPage5
            //
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Controls.Add(this.advance_panel);
            //
            // disc_panels
            //
            this.disc_panels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disc_panels.Name = "disc_panels";
            this.disc_panels.Controls.Add(this.tableLayoutPanel12);
            //
            // tableLayoutPanel12
            //
            this.tableLayoutPanel12.ColumnCount = 4;
            this.tableLayoutPanel12.RowCount = 4;
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.0F));
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Controls.Add(this.label7);
            this.tableLayoutPanel12.Controls.Add(this.disc_given_by);
            this.tableLayoutPanel12.Controls.Add(this.label14);
            this.tableLayoutPanel12.Controls.Add(this.disc_given_to);
            this.tableLayoutPanel12.Controls.Add(this.label15);
            this.tableLayoutPanel12.Controls.Add(this.comboBoxdiscpercent);
            this.tableLayoutPanel12.Controls.Add(this.label16);
            this.tableLayoutPanel12.Controls.Add(this.categorywisecomBox);
            this.tableLayoutPanel12.Controls.Add(this.catdiscountcombo);
            this.tableLayoutPanel12.Controls.Add(this.disc_acceptbutton);
            this.tableLayoutPanel12.Controls.Add(this.discountcancelbutton);
            //
            // label7
            //
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Text = "Given by";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Name = "label7";
            //
            // disc_given_by
            //
            this.disc_given_by.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disc_given_by.Name = "disc_given_by";
            //
            // label14
            //
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Text = "Given to";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label14.Name = "label14";
            //
            // disc_given_to
            //
            this.disc_given_to.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disc_given_to.Name = "disc_given_to";
            this.disc_given_to.TextChanged += new System.EventHandler(this.discount_to_TextChanged);
            //
            // label15
            //
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Text = "Flat %";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label15.Name = "label15";
            //
            // comboBoxdiscpercent
            //
            this.comboBoxdiscpercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxdiscpercent.Name = "comboBoxdiscpercent";
            //
            // label16
            //
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Text = "Category %";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label16.Name = "label16";
            //
            // categorywisecomBox
            //
            this.categorywisecomBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categorywisecomBox.Name = "categorywisecomBox";
            //
            // catdiscountcombo
            //
            this.catdiscountcombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catdiscountcombo.Name = "catdiscountcombo";
            //
            // disc_acceptbutton
            //
            this.disc_acceptbutton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disc_acceptbutton.Text = "ACCEPT";
            this.disc_acceptbutton.Name = "disc_acceptbutton";
            //
            // discountcancelbutton
            //
            this.discountcancelbutton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.discountcancelbutton.Text = "CANCEL";
            this.discountcancelbutton.Name = "discountcancelbutton";
            //
            // discountpanel
            //
            this.discountpanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.discountpanel.Width = 200;
            this.discountpanel.Visible = false;
            this.discountpanel.Name = "discountpanel";
            this.discountpanel.Controls.Add(this.tableLayoutPanel8);
            //
            // tableLayoutPanel8
            //
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.RowCount = 6;
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Controls.Add(this.button21);
            this.tableLayoutPanel8.Controls.Add(this.button22);
            this.tableLayoutPanel8.Controls.Add(this.button27);
            this.tableLayoutPanel8.Controls.Add(this.button28);
            this.tableLayoutPanel8.Controls.Add(this.button29);
            this.tableLayoutPanel8.Controls.Add(this.button30);
            this.tableLayoutPanel8.Controls.Add(this.button31);
            this.tableLayoutPanel8.Controls.Add(this.button32);
            this.tableLayoutPanel8.Controls.Add(this.button33);
            this.tableLayoutPanel8.Controls.Add(this.button35);
            this.tableLayoutPanel8.Controls.Add(this.button34);
            this.tableLayoutPanel8.Controls.Add(this.button36);
            this.tableLayoutPanel8.Controls.Add(this.item_qty_no);
            this.tableLayoutPanel8.Controls.Add(this.label17);
            this.tableLayoutPanel8.Controls.Add(this.discount_accept);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel14);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel15);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel16);
            //
            // button21
            //
            this.button21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button21.Text = "1";
            this.button21.Name = "button21";
            //
            // button22
            //
            this.button22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button22.Text = "2";
            this.button22.Name = "button22";
            //
            // button27
            //
            this.button27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button27.Text = "3";
            this.button27.Name = "button27";
            //
            // button28
            //
            this.button28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button28.Text = "4";
            this.button28.Name = "button28";
            //
            // button29
            //
            this.button29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button29.Text = "5";
            this.button29.Name = "button29";
            //
            // button30
            //
            this.button30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button30.Text = "6";
            this.button30.Name = "button30";
            //
            // button31
            //
            this.button31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button31.Text = "7";
            this.button31.Name = "button31";
            //
            // button32
            //
            this.button32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button32.Text = "8";
            this.button32.Name = "button32";
            //
            // button33
            //
            this.button33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button33.Text = "9";
            this.button33.Name = "button33";
            //
            // button35
            //
            this.button35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button35.Text = ".";
            this.button35.Name = "button35";
            //
            // button34
            //
            this.button34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button34.Text = "0";
            this.button34.Name = "button34";
            //
            // button36
            //
            this.button36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button36.Text = "<";
            this.button36.Name = "button36";
            //
            // item_qty_no
            //
            this.item_qty_no.Dock = System.Windows.Forms.DockStyle.Fill;
            this.item_qty_no.Name = "item_qty_no";
            //
            // label17
            //
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Text = "";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.Name = "label17";
            //
            // discount_accept
            //
            this.discount_accept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.discount_accept.Text = "OK";
            this.discount_accept.Name = "discount_accept";
            //
            // tableLayoutPanel14
            //
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.RowCount = 1;
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            //
            // tableLayoutPanel15
            //
            this.tableLayoutPanel15.ColumnCount = 1;
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            //
            // tableLayoutPanel16
            //
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.RowCount = 1;
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            //
            // nc_panel
            //
            this.nc_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nc_panel.Name = "nc_panel";
            this.nc_panel.Controls.Add(this.tableLayoutPanel6);
            //
            // tableLayoutPanel6
            //
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Controls.Add(this.label12);
            this.tableLayoutPanel6.Controls.Add(this.nc_type);
            this.tableLayoutPanel6.Controls.Add(this.label9);
            this.tableLayoutPanel6.Controls.Add(this.nc_cust_name);
            this.tableLayoutPanel6.Controls.Add(this.label10);
            this.tableLayoutPanel6.Controls.Add(this.nc_cust_phone);
            this.tableLayoutPanel6.Controls.Add(this.label11);
            this.tableLayoutPanel6.Controls.Add(this.nc_approved_by);
            this.tableLayoutPanel6.Controls.Add(this.nc_accept);
            //
            // label12
            //
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Text = "NC";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Name = "label12";
            //
            // nc_type
            //
            this.nc_type.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nc_type.Items.AddRange(new object[] {
            "STAFF",
            "GUEST",
            "COMPLIMENTARY"});
            this.nc_type.Name = "nc_type";
            this.nc_type.TextChanged += new System.EventHandler(this.nc_TextChanged);
            //
            // label9
            //
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Text = "Customer name";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.Name = "label9";
            //
            // nc_cust_name
            //
            this.nc_cust_name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nc_cust_name.Name = "nc_cust_name";
            this.nc_cust_name.TextChanged += new System.EventHandler(this.nc_TextChanged);
            //
            // label10
            //
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Text = "Customer phone";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Name = "label10";
            //
            // nc_cust_phone
            //
            this.nc_cust_phone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nc_cust_phone.Name = "nc_cust_phone";
            this.nc_cust_phone.TextChanged += new System.EventHandler(this.nc_TextChanged);
            this.nc_cust_phone.Click += new System.EventHandler(this.nc_cust_phone_Click);
            //
            // label11
            //
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Text = "Approved by";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Name = "label11";
            //
            // nc_approved_by
            //
            this.nc_approved_by.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nc_approved_by.Enabled = false;
            this.nc_approved_by.Items.AddRange(new object[] {
            "MANAGER",
            "OWNER"});
            this.nc_approved_by.Name = "nc_approved_by";
            this.nc_approved_by.SelectedIndexChanged += new System.EventHandler(this.nc_approved_by_SelectedIndexChanged);
            //
            // nc_accept
            //
            this.nc_accept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nc_accept.Text = "ACCEPT";
            this.nc_accept.Name = "nc_accept";
            this.nc_accept.Click += new System.EventHandler(this.nc_accept_Click);
            //
            // multipanel
            //
            this.multipanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multipanel.Name = "multipanel";
            this.multipanel.Controls.Add(this.tableLayoutPanel5);
            //
            // tableLayoutPanel5
            //
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.RowCount = 6;
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Controls.Add(this.label1);
            this.tableLayoutPanel5.Controls.Add(this.bill_amount);
            this.tableLayoutPanel5.Controls.Add(this.label2);
            this.tableLayoutPanel5.Controls.Add(this.multi_cash);
            this.tableLayoutPanel5.Controls.Add(this.label3);
            this.tableLayoutPanel5.Controls.Add(this.multi_card);
            this.tableLayoutPanel5.Controls.Add(this.label4);
            this.tableLayoutPanel5.Controls.Add(this.multi_paytm);
            this.tableLayoutPanel5.Controls.Add(this.label5);
            this.tableLayoutPanel5.Controls.Add(this.multi_balance);
            this.tableLayoutPanel5.Controls.Add(this.label6);
            this.tableLayoutPanel5.Controls.Add(this.multi_accept);
            //
            // label1
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Text = "Bill amount";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Name = "label1";
            //
            // bill_amount
            //
            this.bill_amount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bill_amount.ReadOnly = true;
            this.bill_amount.Name = "bill_amount";
            //
            // label2
            //
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Text = "Cash";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Name = "label2";
            //
            // multi_cash
            //
            this.multi_cash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multi_cash.Name = "multi_cash";
            this.multi_cash.TextChanged += new System.EventHandler(this.multi_TextChanged);
            this.multi_cash.Leave += new System.EventHandler(this.multi_cash_Leave);
            //
            // label3
            //
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Text = "Card";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Name = "label3";
            //
            // multi_card
            //
            this.multi_card.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multi_card.Name = "multi_card";
            this.multi_card.TextChanged += new System.EventHandler(this.multi_TextChanged);
            this.multi_card.Leave += new System.EventHandler(this.multi_card_Leave);
            //
            // label4
            //
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Text = "Paytm";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Name = "label4";
            //
            // multi_paytm
            //
            this.multi_paytm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multi_paytm.Name = "multi_paytm";
            this.multi_paytm.TextChanged += new System.EventHandler(this.multi_TextChanged);
            this.multi_paytm.Leave += new System.EventHandler(this.multi_paytm_Leave);
            //
            // label5
            //
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Text = "Balance";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Name = "label5";
            //
            // multi_balance
            //
            this.multi_balance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multi_balance.ReadOnly = true;
            this.multi_balance.Name = "multi_balance";
            //
            // label6
            //
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Text = "";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Name = "label6";
            //
            // multi_accept
            //
            this.multi_accept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multi_accept.Text = "ACCEPT";
            this.multi_accept.Name = "multi_accept";
            this.multi_accept.Click += new System.EventHandler(this.multi_accept_Click);
            //
            // socialpanel
            //
            this.socialpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.socialpanel.Name = "socialpanel";
            this.socialpanel.Controls.Add(this.tableLayoutPanel10);
            //
            // tableLayoutPanel10
            //
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.RowCount = 3;
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Controls.Add(this.label13);
            this.tableLayoutPanel10.Controls.Add(this.idtextBox);
            this.tableLayoutPanel10.Controls.Add(this.label23);
            this.tableLayoutPanel10.Controls.Add(this.nametextBox);
            this.tableLayoutPanel10.Controls.Add(this.label24);
            //
            // label13
            //
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Text = "Order id";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Name = "label13";
            //
            // idtextBox
            //
            this.idtextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.idtextBox.Name = "idtextBox";
            //
            // label23
            //
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Text = "Name";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label23.Name = "label23";
            //
            // nametextBox
            //
            this.nametextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nametextBox.Name = "nametextBox";
            //
            // label24
            //
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Text = "";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label24.Name = "label24";
            //
            // advance_panel
            //
            this.advance_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advance_panel.Name = "advance_panel";
            this.advance_panel.Controls.Add(this.tableLayoutPanel11);
            //
            // tableLayoutPanel11
            //
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.RowCount = 5;
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Controls.Add(this.label8);
            this.tableLayoutPanel11.Controls.Add(this.adnance_cust);
            this.tableLayoutPanel11.Controls.Add(this.label18);
            this.tableLayoutPanel11.Controls.Add(this.advance_mobile);
            this.tableLayoutPanel11.Controls.Add(this.label20);
            this.tableLayoutPanel11.Controls.Add(this.advance_order_no);
            this.tableLayoutPanel11.Controls.Add(this.label21);
            this.tableLayoutPanel11.Controls.Add(this.advance_order_date);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel18);
            //
            // label8
            //
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Text = "Customer";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Name = "label8";
            //
            // adnance_cust
            //
            this.adnance_cust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adnance_cust.Name = "adnance_cust";
            //
            // label18
            //
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Text = "Mobile";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label18.Name = "label18";
            //
            // advance_mobile
            //
            this.advance_mobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advance_mobile.Name = "advance_mobile";
            //
            // label20
            //
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Text = "Order no";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label20.Name = "label20";
            //
            // advance_order_no
            //
            this.advance_order_no.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advance_order_no.Name = "advance_order_no";
            //
            // label21
            //
            this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label21.Text = "Date";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label21.Name = "label21";
            //
            // advance_order_date
            //
            this.advance_order_date.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advance_order_date.Name = "advance_order_date";
            //
            // tableLayoutPanel18
            //
            this.tableLayoutPanel18.ColumnCount = 2;
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.Controls.Add(this.label19);
            this.tableLayoutPanel18.Controls.Add(this.advance_accept);
            //
            // label19
            //
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Text = "";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label19.Name = "label19";
            //
            // advance_accept
            //
            this.advance_accept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advance_accept.Text = "ACCEPT";
            this.advance_accept.Name = "advance_accept";
            //
            // catspanel
            //
            this.catspanel.Visible = false;
            this.catspanel.Name = "catspanel";
            this.catspanel.Controls.Add(this.total_sgst_amount);
            this.catspanel.Controls.Add(this.total_cgst_amount);
            this.catspanel.Controls.Add(this.total_sales_amount_nodiscount);
            this.catspanel.Controls.Add(this.total_tax_amount);
            this.catspanel.Controls.Add(this.total_discount_sales_amount);
            this.catspanel.Controls.Add(this.total_discount_tax_amount);
            this.catspanel.Controls.Add(this.total_discount_taxable_amount);
            this.catspanel.Controls.Add(this.total_discount_amount);
            this.catspanel.Controls.Add(this.total_basic_sum);
            this.catspanel.Controls.Add(this.total_discount_cgst_amount);
            this.catspanel.Controls.Add(this.total_discount_sgst_amount);
            //
            // total_sgst_amount
            //
            this.total_sgst_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_sgst_amount.Text = "0";
            this.total_sgst_amount.Name = "total_sgst_amount";
            //
            // total_cgst_amount
            //
            this.total_cgst_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_cgst_amount.Text = "0";
            this.total_cgst_amount.Name = "total_cgst_amount";
            //
            // total_sales_amount_nodiscount
            //
            this.total_sales_amount_nodiscount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_sales_amount_nodiscount.Text = "0";
            this.total_sales_amount_nodiscount.Name = "total_sales_amount_nodiscount";
            //
            // total_tax_amount
            //
            this.total_tax_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_tax_amount.Text = "0";
            this.total_tax_amount.Name = "total_tax_amount";
            //
            // total_discount_sales_amount
            //
            this.total_discount_sales_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_discount_sales_amount.Text = "0";
            this.total_discount_sales_amount.Name = "total_discount_sales_amount";
            //
            // total_discount_tax_amount
            //
            this.total_discount_tax_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_discount_tax_amount.Text = "0";
            this.total_discount_tax_amount.Name = "total_discount_tax_amount";
            //
            // total_discount_taxable_amount
            //
            this.total_discount_taxable_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_discount_taxable_amount.Text = "0";
            this.total_discount_taxable_amount.Name = "total_discount_taxable_amount";
            //
            // total_discount_amount
            //
            this.total_discount_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_discount_amount.Text = "0";
            this.total_discount_amount.Name = "total_discount_amount";
            //
            // total_basic_sum
            //
            this.total_basic_sum.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_basic_sum.Text = "0";
            this.total_basic_sum.Name = "total_basic_sum";
            //
            // total_discount_cgst_amount
            //
            this.total_discount_cgst_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_discount_cgst_amount.Text = "0";
            this.total_discount_cgst_amount.Name = "total_discount_cgst_amount";
            //
            // total_discount_sgst_amount
            //
            this.total_discount_sgst_amount.Dock = System.Windows.Forms.DockStyle.Top;
            this.total_discount_sgst_amount.Text = "0";
            this.total_discount_sgst_amount.Name = "total_discount_sgst_amount";
            //
            // panel5
            //
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Height = 0;
            this.panel5.Name = "panel5";
            //
            // add
            //
            this.@add.HeaderText = "+";
            this.@add.Name = "add";
            //
            // item
            //
            this.item.HeaderText = "Item";
            this.item.Name = "item";
            //
            // Basc
            //
            this.Basc.HeaderText = "Rate";
            this.Basc.Name = "Basc";
            //
            // quantity
            //
            this.quantity.HeaderText = "Qty";
            this.quantity.Name = "quantity";
            //
            // basic_sum
            //
            this.basic_sum.HeaderText = "Amount";
            this.basic_sum.Name = "basic_sum";
            //
            // close
            //
            this.close.HeaderText = "";
            this.close.Name = "close";
            //
            // decrease
            //
            this.decrease.HeaderText = "-";
            this.decrease.Name = "decrease";
            //
            // tax_percentage
            //
            this.tax_percentage.HeaderText = "tax_percentage";
            this.tax_percentage.Name = "tax_percentage";
            this.tax_percentage.Visible = false;
            //
            // tax_amount
            //
            this.tax_amount.HeaderText = "tax_amount";
            this.tax_amount.Name = "tax_amount";
            this.tax_amount.Visible = false;
            //
            // sgst_tax_perce
            //
            this.sgst_tax_perce.HeaderText = "sgst_tax_perce";
            this.sgst_tax_perce.Name = "sgst_tax_perce";
            this.sgst_tax_perce.Visible = false;
            //
            // sgst_amount
            //
            this.sgst_amount.HeaderText = "sgst_amount";
            this.sgst_amount.Name = "sgst_amount";
            this.sgst_amount.Visible = false;
            //
            // cgst_percent
            //
            this.cgst_percent.HeaderText = "cgst_percent";
            this.cgst_percent.Name = "cgst_percent";
            this.cgst_percent.Visible = false;
            //
            // cgst_amount
            //
            this.cgst_amount.HeaderText = "cgst_amount";
            this.cgst_amount.Name = "cgst_amount";
            this.cgst_amount.Visible = false;
            //
            // price
            //
            this.price.HeaderText = "price";
            this.price.Name = "price";
            this.price.Visible = false;
            //
            // uom
            //
            this.uom.HeaderText = "uom";
            this.uom.Name = "uom";
            this.uom.Visible = false;
            //
            // pro_code
            //
            this.pro_code.HeaderText = "pro_code";
            this.pro_code.Name = "pro_code";
            this.pro_code.Visible = false;
            //
            // disc_per
            //
            this.disc_per.HeaderText = "disc_per";
            this.disc_per.Name = "disc_per";
            this.disc_per.Visible = false;
            //
            // tax_sum
            //
            this.tax_sum.HeaderText = "tax_sum";
            this.tax_sum.Name = "tax_sum";
            this.tax_sum.Visible = false;
            //
            // cgst_sum
            //
            this.cgst_sum.HeaderText = "cgst_sum";
            this.cgst_sum.Name = "cgst_sum";
            this.cgst_sum.Visible = false;
            //
            // sgst_sum
            //
            this.sgst_sum.HeaderText = "sgst_sum";
            this.sgst_sum.Name = "sgst_sum";
            this.sgst_sum.Visible = false;
            //
            // total_sales_amount
            //
            this.total_sales_amount.HeaderText = "total_sales_amount";
            this.total_sales_amount.Name = "total_sales_amount";
            this.total_sales_amount.Visible = false;
            //
            // disc_amt
            //
            this.disc_amt.HeaderText = "disc_amt";
            this.disc_amt.Name = "disc_amt";
            this.disc_amt.Visible = false;
            //
            // disc_taxable
            //
            this.disc_taxable.HeaderText = "disc_taxable";
            this.disc_taxable.Name = "disc_taxable";
            this.disc_taxable.Visible = false;
            //
            // disc_tax_amt
            //
            this.disc_tax_amt.HeaderText = "disc_tax_amt";
            this.disc_tax_amt.Name = "disc_tax_amt";
            this.disc_tax_amt.Visible = false;
            //
            // disc_sgst_amt
            //
            this.disc_sgst_amt.HeaderText = "disc_sgst_amt";
            this.disc_sgst_amt.Name = "disc_sgst_amt";
            this.disc_sgst_amt.Visible = false;
            //
            // disc_cgst_amt
            //
            this.disc_cgst_amt.HeaderText = "disc_cgst_amt";
            this.disc_cgst_amt.Name = "disc_cgst_amt";
            this.disc_cgst_amt.Visible = false;
            //
            // disc_total_sales_amt
            //
            this.disc_total_sales_amt.HeaderText = "disc_total_sales_amt";
            this.disc_total_sales_amt.Name = "disc_total_sales_amt";
            this.disc_total_sales_amt.Visible = false;
            //
            // itemid
            //
            this.itemid.HeaderText = "itemid";
            this.itemid.Name = "itemid";
            this.itemid.Visible = false;
            //
            // pr_cat_id
            //
            this.pr_cat_id.HeaderText = "pr_cat_id";
            this.pr_cat_id.Name = "pr_cat_id";
            this.pr_cat_id.Visible = false;
            //
            // branchname
            //
            this.branchname.HeaderText = "branchname";
            this.branchname.Name = "branchname";
            this.branchname.Visible = false;
            //
            // tokensvalue
            //
            this.tokensvalue.HeaderText = "tokensvalue";
            this.tokensvalue.Name = "tokensvalue";
            this.tokensvalue.Visible = false;
            //
            // tokengrp
            //
            this.tokengrp.HeaderText = "tokengrp";
            this.tokengrp.Name = "tokengrp";
            this.tokengrp.Visible = false;
            //
            // type
            //
            this.type.HeaderText = "type";
            this.type.Name = "type";
            this.type.Visible = false;
            //
            // product_no
            //
            this.product_no.HeaderText = "product_no";
            this.product_no.Name = "product_no";
            this.product_no.Visible = false;
            //
            // FormSanthe
            //
            this.ClientSize = new System.Drawing.Size(1280, 984);
            this.Controls.Add(this.maintableLayout);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Name = "FormSanthe";
            this.Text = "Santhe";
            this.Load += new System.EventHandler(this.FormSanthe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Cartdataview)).EndInit();
            this.maintableLayout.ResumeLayout(false);
            this.c.ResumeLayout(false);
            this.centerpanel.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.swigggypanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.catdisplay.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.disc_panels.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.discountpanel.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.nc_panel.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.multipanel.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.socialpanel.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.advance_panel.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.catspanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
