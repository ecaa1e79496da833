-- The till's local SQLite database (connection string "localdatabase"): every table and column the code names.
-- Column order matters where the code reads SELECT * by position. Numbers the code converts without a null
-- check are NOT NULL DEFAULT 0; '0' is the code's "no value" marker in text columns.
CREATE TABLE IF NOT EXISTS product_billdetail (
  bill_id INTEGER PRIMARY KEY AUTOINCREMENT, bno INTEGER NOT NULL DEFAULT 0, bill_no TEXT DEFAULT '0',
  bill_date TEXT DEFAULT '0', bill_time TEXT DEFAULT '0', in_no INTEGER NOT NULL DEFAULT 0, invoice_no TEXT DEFAULT '0',
  invoice_date TEXT DEFAULT '0', invoice_time TEXT DEFAULT '0', edit_date TEXT DEFAULT '0', edit_time TEXT DEFAULT '0',
  cust_name TEXT DEFAULT '0', cust_phone TEXT DEFAULT '0', cust_gst TEXT DEFAULT '0', album_no TEXT DEFAULT '0',
  shape TEXT DEFAULT '0', remarks TEXT DEFAULT '0', ord_taken_by TEXT DEFAULT '0', ord_edited_by TEXT DEFAULT '0',
  total_basic_price REAL NOT NULL DEFAULT 0, disc_total_amt REAL NOT NULL DEFAULT 0, basic_aft_disc REAL NOT NULL DEFAULT 0,
  tax_aft_disc REAL NOT NULL DEFAULT 0, disc_given_by TEXT DEFAULT '0', disc_given_to TEXT DEFAULT '0',
  total_amount REAL NOT NULL DEFAULT 0, advance_amount REAL NOT NULL DEFAULT 0, balance_amount REAL NOT NULL DEFAULT 0,
  paid_amt REAL NOT NULL DEFAULT 0, total_paid_amount REAL NOT NULL DEFAULT 0, refunded_amt REAL NOT NULL DEFAULT 0,
  mop TEXT DEFAULT '0', final_mop TEXT DEFAULT '0', multi_paytm REAL NOT NULL DEFAULT 0, multi_card REAL NOT NULL DEFAULT 0,
  multi_cash REAL NOT NULL DEFAULT 0, multi_phonepay REAL NOT NULL DEFAULT 0, nc_cust_name TEXT DEFAULT '0',
  nc_cust_phone TEXT DEFAULT '0', nc_approved_by TEXT DEFAULT '0', cheque_no INTEGER NOT NULL DEFAULT 0,
  cheque_date TEXT DEFAULT '0', cheque_bank TEXT DEFAULT '0', neft_trans_no INTEGER NOT NULL DEFAULT 0,
  neft_date TEXT DEFAULT '0', neft_amount REAL NOT NULL DEFAULT 0, credit_cust_name TEXT DEFAULT '0',
  credit_cust_phone TEXT DEFAULT '0', delivery_date TEXT DEFAULT '0', delivery_time TEXT DEFAULT '0',
  delivery_day TEXT DEFAULT '0', delivery_mode TEXT DEFAULT '0', picked_up_name TEXT DEFAULT '0',
  picked_up_id TEXT DEFAULT '0', msg TEXT DEFAULT '0', ord_remarks TEXT DEFAULT '0', cancelled_date TEXT DEFAULT '0',
  refunded_date TEXT DEFAULT '0', status TEXT DEFAULT '0', stlmnt_status TEXT DEFAULT '0', stlmnt_date TEXT DEFAULT '0',
  branch TEXT DEFAULT '0', re_print INTEGER NOT NULL DEFAULT 0, sync_status TEXT DEFAULT '0',
  user_id INTEGER NOT NULL DEFAULT 0, order_type INTEGER NOT NULL DEFAULT 0, cust_address TEXT DEFAULT '0');
CREATE TABLE IF NOT EXISTS billed_product (
  bill_pr_id INTEGER PRIMARY KEY AUTOINCREMENT, cat_name INTEGER NOT NULL DEFAULT 0, product_name TEXT DEFAULT '0',
  hsn_code TEXT DEFAULT '0', uom TEXT DEFAULT '0', basic_rate REAL NOT NULL DEFAULT 0, tax_percentage REAL NOT NULL DEFAULT 0,
  sgst_tax REAL NOT NULL DEFAULT 0, sgst_base_tax_amt REAL NOT NULL DEFAULT 0, cgst_tax REAL NOT NULL DEFAULT 0,
  cgst_base_tax_amt REAL NOT NULL DEFAULT 0, basic_price REAL NOT NULL DEFAULT 0, pc_qty REAL NOT NULL DEFAULT 0,
  quantity REAL NOT NULL DEFAULT 0, price REAL NOT NULL DEFAULT 0, disc_per REAL NOT NULL DEFAULT 0,
  disc_amount REAL NOT NULL DEFAULT 0, item_taxable_amt REAL NOT NULL DEFAULT 0, sgst_tax_amount REAL NOT NULL DEFAULT 0,
  cgst_tax_amount REAL NOT NULL DEFAULT 0, item_tax_amt REAL NOT NULL DEFAULT 0, total_price REAL NOT NULL DEFAULT 0,
  bill_status TEXT DEFAULT '0', sd_status TEXT DEFAULT '0', bill_id INTEGER NOT NULL DEFAULT 0, pr_id INTEGER NOT NULL DEFAULT 0,
  edit_status TEXT DEFAULT '0', disc_type TEXT DEFAULT '0', sales_type TEXT DEFAULT '0', product_no INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS payments_details (
  payment_id INTEGER PRIMARY KEY AUTOINCREMENT, payment_date TEXT DEFAULT '0', payment_types TEXT DEFAULT '0',
  multi_payment REAL NOT NULL DEFAULT 0, branch TEXT DEFAULT '0', bill_id INTEGER NOT NULL DEFAULT 0,
  user_name INTEGER NOT NULL DEFAULT 0, payment_status TEXT DEFAULT '0', paid_amount INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS product (
  pr_id INTEGER PRIMARY KEY, product_name TEXT, hsn_code TEXT, product_no INTEGER, product_code TEXT, uom TEXT,
  basic_rate REAL, basic_tax_percent REAL, basic_tax_amount REAL, sgst_tax REAL, sgst_tax_amount REAL, cgst_tax REAL,
  cgst_tax_amount REAL, price REAL, discount_perc REAL, product_stock REAL, product_status TEXT, pr_cat_id INTEGER,
  branch TEXT, token INTEGER, tokengroup INTEGER, social_order TEXT, sales_item_type TEXT, combination TEXT,
  product_type TEXT, qty_sales_type TEXT, stock_limit REAL, sorting_order REAL, product_image_path TEXT,
  sales_count INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS product_category (
  pr_cat_id INTEGER PRIMARY KEY, pr_cat_name TEXT, discount REAL, cr_discount REAL, status TEXT, branch TEXT,
  combination TEXT, combo_qty_limit TEXT);
CREATE TABLE IF NOT EXISTS application_setting (
  app_setting_id INTEGER PRIMARY KEY, setting_name TEXT, setting_access INTEGER, setting_type TEXT, setting_title TEXT,
  status TEXT, branch TEXT);
CREATE TABLE IF NOT EXISTS masters_creation (
  masterId INTEGER PRIMARY KEY, masters_status TEXT, master_details TEXT, status TEXT, branch TEXT, master_image_path TEXT);
CREATE TABLE IF NOT EXISTS combination (comb_id INTEGER PRIMARY KEY, combination TEXT, quantity INTEGER, price REAL);
CREATE TABLE IF NOT EXISTS credit_customer (
  cust_id INTEGER PRIMARY KEY, cust_name TEXT, phone_number TEXT, gst_no TEXT, branch TEXT, status TEXT, cust_address TEXT);
CREATE TABLE IF NOT EXISTS users (
  userId INTEGER PRIMARY KEY, email TEXT, password TEXT, name TEXT, mobile TEXT, roleId INTEGER, isDeleted INTEGER,
  createdBy INTEGER, createdDtm TEXT, updatedBy INTEGER, updatedDtm TEXT, branch TEXT, branch_id INTEGER,
  santhe_branch TEXT, prime_id INTEGER, status TEXT);
CREATE TABLE IF NOT EXISTS outlet_deatils (
  outId INTEGER PRIMARY KEY, branch TEXT, server_db TEXT, server_user TEXT, server_password TEXT, server_port TEXT,
  branch_title TEXT, org_name TEXT, land_no TEXT, mobile TEXT, email_id TEXT, gstin_no TEXT, address1 TEXT, address2 TEXT,
  website_name TEXT, userId TEXT, status TEXT, cin_no TEXT, invoice_prefix TEXT);
CREATE TABLE IF NOT EXISTS login_track (
  login_id INTEGER PRIMARY KEY AUTOINCREMENT, login_date TEXT, login_time TEXT, logout_date TEXT, logout_time TEXT,
  user_id INTEGER, branch_name TEXT, login_status TEXT);
