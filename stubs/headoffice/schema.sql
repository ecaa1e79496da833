-- Stand-in for the head office's MySQL database: the tables the till reads and writes on its MySQL connection.
-- Master tables carry effective_from, branch and data_transfer ('pending' rows are sent to the tills, which mark
-- them 'updated'). Bills, lines and payments go to one set of tables per outlet, named with the outlet's outId
-- (here outlet 1).
CREATE DATABASE IF NOT EXISTS pos_headoffice;
USE pos_headoffice;
CREATE TABLE outlet_deatils (
  branch_slno INT PRIMARY KEY, branch_title VARCHAR(100), org_name VARCHAR(100), land_no VARCHAR(20),
  mobile VARCHAR(20), email_id VARCHAR(100), gstin_no VARCHAR(20), address1 VARCHAR(200), address2 VARCHAR(200),
  website_name VARCHAR(100), userId INT, status VARCHAR(20), cin_no VARCHAR(30), invoice_prefix VARCHAR(20),
  effective_from DATE, branch VARCHAR(50), data_transfer VARCHAR(20));
CREATE TABLE users (
  userId INT PRIMARY KEY, email VARCHAR(100), password VARCHAR(100), name VARCHAR(100), mobile VARCHAR(20),
  roleId INT, isDeleted INT, createdBy INT, createdDtm DATETIME, updatedBy INT, updatedDtm DATETIME,
  branch VARCHAR(50), branch_id INT, santhe_branch VARCHAR(50), prime_id INT, status VARCHAR(20),
  effective_from DATE, data_transfer VARCHAR(20));
CREATE TABLE product_category (
  pr_cat_code INT, pr_cat_name VARCHAR(100), discount DOUBLE, cr_discount DOUBLE, status VARCHAR(20),
  branch VARCHAR(50), combination VARCHAR(100), combo_qty_limit INT, effective_from DATE, data_transfer VARCHAR(20),
  PRIMARY KEY (pr_cat_code, branch));
CREATE TABLE product (
  pr_id INT PRIMARY KEY, product_name VARCHAR(100), hsn_code VARCHAR(20), product_no INT, product_code VARCHAR(30),
  uom VARCHAR(20), basic_rate DOUBLE, basic_tax_percent DOUBLE, basic_tax_amount DOUBLE, sgst_tax DOUBLE,
  sgst_tax_amount DOUBLE, cgst_tax DOUBLE, cgst_tax_amount DOUBLE, price DOUBLE, discount_perc DOUBLE,
  product_stock DOUBLE, product_status VARCHAR(20), pr_cat_id INT, branch VARCHAR(50), token INT, tokengroup INT,
  social_order VARCHAR(5), sales_item_type VARCHAR(20), combination VARCHAR(100), product_type VARCHAR(20),
  qty_sales_type VARCHAR(5), stock_limit DOUBLE, sorting_order DOUBLE, product_image_path VARCHAR(200),
  data_transfer VARCHAR(20), effective_from DATE, stock_status VARCHAR(5));
CREATE TABLE application_setting (
  app_setting_id INT PRIMARY KEY, setting_name VARCHAR(100), setting_access VARCHAR(20), setting_type VARCHAR(200),
  setting_title VARCHAR(100), status VARCHAR(20), branch VARCHAR(50), effective_from DATE, data_transfer VARCHAR(20));
CREATE TABLE masters_creation (
  masterId INT PRIMARY KEY, masters_status VARCHAR(50), master_details VARCHAR(500), status VARCHAR(20),
  branch VARCHAR(50), master_image_path VARCHAR(200), effective_from DATE, data_transfer VARCHAR(20));
CREATE TABLE combination (
  comb_id INT PRIMARY KEY, combination VARCHAR(100), quantity INT, price DOUBLE, effective_from DATE,
  branch VARCHAR(50), data_transfer VARCHAR(20));
CREATE TABLE credit_customer (
  cust_id INT PRIMARY KEY, cust_name VARCHAR(100), phone_number VARCHAR(20), gst_no VARCHAR(20), branch VARCHAR(50),
  status VARCHAR(20), cust_address VARCHAR(200), effective_from DATE, data_transfer VARCHAR(20));
CREATE TABLE login_track (
  login_id INT PRIMARY KEY, login_date VARCHAR(20), login_time VARCHAR(20), logout_date VARCHAR(20),
  logout_time VARCHAR(20), user_id VARCHAR(20), branch_name VARCHAR(50), login_status VARCHAR(20));
CREATE TABLE customer_phone_deatils (
  customer_name VARCHAR(100), customer_mobile VARCHAR(20), gst_no VARCHAR(20), branch_name VARCHAR(50), bill_id INT);
CREATE TABLE product_billdetail1 (
  bill_id INT PRIMARY KEY, bno INT, bill_no VARCHAR(50), bill_date VARCHAR(20), bill_time VARCHAR(20), in_no INT,
  invoice_no VARCHAR(50), invoice_date VARCHAR(20), invoice_time VARCHAR(20), edit_date VARCHAR(20),
  edit_time VARCHAR(20), cust_name VARCHAR(100), cust_phone VARCHAR(20), cust_gst VARCHAR(20),
  cust_address VARCHAR(200), album_no VARCHAR(50), shape VARCHAR(50), remarks VARCHAR(200),
  ord_taken_by VARCHAR(100), ord_edited_by VARCHAR(100), total_basic_price DOUBLE, disc_total_amt DOUBLE,
  basic_aft_disc DOUBLE, tax_aft_disc DOUBLE, disc_given_by VARCHAR(100), disc_given_to VARCHAR(100),
  total_amount DOUBLE, advance_amount DOUBLE, balance_amount DOUBLE, paid_amt DOUBLE, total_paid_amount DOUBLE,
  refunded_amt DOUBLE, mop VARCHAR(20), final_mop VARCHAR(20), multi_paytm DOUBLE, multi_card DOUBLE,
  multi_cash DOUBLE, multi_phonepay DOUBLE, nc_cust_name VARCHAR(100), nc_cust_phone VARCHAR(20),
  nc_approved_by VARCHAR(100), cheque_no VARCHAR(30), cheque_date VARCHAR(30), cheque_bank VARCHAR(100),
  neft_trans_no VARCHAR(50), neft_date VARCHAR(30), neft_amount DOUBLE, credit_cust_name VARCHAR(100),
  credit_cust_phone VARCHAR(20), delivery_date VARCHAR(20), delivery_time VARCHAR(20), delivery_day VARCHAR(20),
  delivery_mode VARCHAR(50), picked_up_name VARCHAR(100), picked_up_id VARCHAR(50), msg VARCHAR(500),
  ord_remarks VARCHAR(500), cancelled_date VARCHAR(20), refunded_date VARCHAR(20), status VARCHAR(20),
  stlmnt_status VARCHAR(20), stlmnt_date VARCHAR(20), branch VARCHAR(50), re_print DOUBLE, sync_status VARCHAR(20),
  user_id VARCHAR(20), order_type VARCHAR(20), synch_date VARCHAR(20), synch_time VARCHAR(20), datetime VARCHAR(20));
CREATE TABLE billed_product1 (
  bill_pr_id INT PRIMARY KEY, cat_name INT, product_name VARCHAR(100), hsn_code VARCHAR(20), uom VARCHAR(20),
  basic_rate DOUBLE, tax_percentage DOUBLE, sgst_tax DOUBLE, sgst_base_tax_amt DOUBLE, cgst_tax DOUBLE,
  cgst_base_tax_amt DOUBLE, basic_price DOUBLE, pc_qty DOUBLE, quantity DOUBLE, price DOUBLE, disc_per DOUBLE,
  disc_amount DOUBLE, item_taxable_amt DOUBLE, sgst_tax_amount DOUBLE, cgst_tax_amount DOUBLE, item_tax_amt DOUBLE,
  total_price DOUBLE, bill_status VARCHAR(20), sd_status VARCHAR(20), bill_id INT, pr_id INT, sales_type VARCHAR(20),
  synch_date VARCHAR(20), synch_time VARCHAR(20), product_no INT);
CREATE TABLE payments_details1 (
  payment_id INT PRIMARY KEY, payment_date VARCHAR(20), payment_types VARCHAR(20), multi_payment DOUBLE,
  branch VARCHAR(50), bill_id INT, user_name VARCHAR(20), payment_status VARCHAR(20), paid_amount INT,
  synch_date VARCHAR(20), synch_time VARCHAR(20));
CREATE TABLE payment_track1 (
  paytrack_id INT PRIMARY KEY, pay_date VARCHAR(20), pay_types VARCHAR(20), bill_amount DOUBLE, bill_id INT,
  status VARCHAR(10), total_amount DOUBLE);
