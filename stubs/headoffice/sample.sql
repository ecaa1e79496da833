-- Stand-in head office data: one sample outlet (outId 1, branch Jayanagar), all rows 'pending' so that the
-- till downloads them.
USE pos_headoffice;
INSERT INTO outlet_deatils VALUES (1, 'Sample Bakery Jayanagar', 'Sample Foods Pvt Ltd', '080-26630000', '9000000000',
  'jayanagar@example.com', '29ABCDE1234F1Z5', '12 4th Block', 'Jayanagar, Bengaluru 560011', 'www.example.com', 1,
  'Active', 'U15400KA2020PTC000000', 'JN', '2024-01-01', 'Jayanagar', 'pending');
INSERT INTO users VALUES
  (1, 'ravi@example.com', 'ravi123', 'ravi', '9000000001', 2, 0, 1, '2024-01-01 09:00:00', 1, '2024-01-01 09:00:00',
   'Jayanagar', 1, 'Jayanagar', 1, 'Active', '2024-01-01', 'pending'),
  (2, 'asha@example.com', 'asha123', 'asha', '9000000002', 3, 0, 1, '2024-01-01 09:00:00', 1, '2024-01-01 09:00:00',
   'Jayanagar', 1, 'Jayanagar', 2, 'Active', '2024-01-01', 'pending');
INSERT INTO product_category VALUES
  (1, 'BAKERY', 5, 0, 'Active', 'Jayanagar', '1', 0, '2024-01-01', 'pending'),
  (2, 'BISCUITS', 10, 0, 'Active', 'Jayanagar', '0', 0, '2024-01-01', 'pending'),
  (3, 'ONLINE ORDERS', 0, 0, 'Active', 'Jayanagar', '0', 0, '2024-01-01', 'pending'),
  (4, 'KITCHEN', 0, 0, 'Active', 'Jayanagar', '0', 0, '2024-01-01', 'pending');
INSERT INTO product VALUES
  (1, 'VEG PUFF', '1905', 101, 'VP01', 'PCS', 20, 5, 1, 2.5, 0.5, 2.5, 0.5, 21, 0, 100, 'Active', 1, 'Jayanagar',
   0, 0, '0', 'paid', '0', 'VEG', '0', 5, 1, '', 'pending', '2024-01-01', '0'),
  (2, 'PLUM CAKE', '1905', 102, 'PC01', 'KG', 400, 5, 20, 2.5, 10, 2.5, 10, 420, 5, 10, 'Active', 1, 'Jayanagar',
   0, 0, '0', 'paid', '0', 'EGG', '1', 2, 2, '', 'pending', '2024-01-01', '0'),
  (3, 'ADVANCE', '0', 103, 'ADV', 'NOS', 1, 0, 0, 0, 0, 0, 0, 1, 0, 0, 'Active', 1, 'Jayanagar',
   0, 0, '0', 'paid', '0', 'VEG', '0', 0, 3, '', 'pending', '2024-01-01', '0'),
  (4, 'MARIE BISCUIT', '1905', 201, 'MB01', 'PKT', 40, 5, 2, 2.5, 1, 2.5, 1, 42, 0, 50, 'Active', 2, 'Jayanagar',
   0, 0, '0', 'paid', '0', 'VEG', '0', 5, 4, '', 'pending', '2024-01-01', '0'),
  (5, 'MARIE BISCUIT FREE', '1905', 202, 'MB02', 'PKT', 0, 0, 0, 0, 0, 0, 0, 0, 0, 50, 'Active', 2, 'Jayanagar',
   0, 0, '0', 'free', '0', 'VEG', '0', 5, 5, '', 'pending', '2024-01-01', '0'),
  (6, 'PARTY BOX', '1905', 301, 'PB01', 'NOS', 200, 5, 10, 2.5, 5, 2.5, 5, 210, 0, 20, 'Active', 3, 'Jayanagar',
   0, 0, '1', 'paid', '0', 'VEG', '0', 2, 6, '', 'pending', '2024-01-01', '0'),
  (8, 'MASALA DOSA', '9963', 401, 'MD01', 'NOS', 60, 5, 3, 2.5, 1.5, 2.5, 1.5, 63, 0, 0, 'Active', 4, 'Jayanagar',
   1, 1, '0', 'paid', '0', 'VEG', '0', 0, 7, '', 'pending', '2024-01-01', '0');
INSERT INTO application_setting VALUES
  (1, 'CASH', '1', 'Payment', 'CASH', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (2, 'CARD', '1', 'Payment', 'CARD', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (3, 'PAYTM', '1', 'Payment', 'PAYTM', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (4, 'MULTI', '1', 'Payment', 'MULTI', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (5, 'NC', '1', 'Payment', 'NC', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (6, 'CHEQUE', '1', 'APayment', 'CHEQUE', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (7, 'NEFT', '1', 'APayment', 'NEFT', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (8, 'ADVANCE_ORDER_MODULE_BUTTON', '1', 'General', 'Advance orders', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (9, 'BILL_EDIT_BUTTON', '1', 'General', 'Bill edit', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (10, 'SOCIAL_ORDER_BUTTON', '1', 'General', 'Social orders', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (11, 'SANTHE_MODULE_BUTTON', '1', 'General', 'Santhe', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (12, 'DISCOUNT_BUTTON', '1', 'General', 'Discount', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (13, 'CREDIT_ORDER_MODULE', '1', 'Module', 'Credit orders', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (14, 'COMBO_ORDER_MODULE', '1', 'Module', 'Combo orders', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (15, 'FLAT_DISCOUNT', '1', 'Discount', 'Flat discount', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (16, 'TOKEN', '1', 'token', 'Token', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (17, 'TOKEN_COUNT', '0', 'token_counter', 'Token count', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (18, 'SMS_LINK', '1', 'http://127.0.0.1:8089/sms_links?branch=', 'SMS links', 'Active', 'Jayanagar', '2024-01-01',
   'pending'),
  (19, 'LOGOUT_SMS_TRIGGER', '1', 'SMS', 'Logout SMS', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (20, 'CATEGORY_SECTION_DISPLAY', '1', 'Display', 'Category row', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (21, 'SWIGGY', '1', 'Other_Payment', 'SWIGGY', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (22, 'ZOMATO', '1', 'Other_Payment', 'ZOMATO', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (23, 'SOCIAL_ORDER_RECIPT_PRINT', '1', 'Display', 'Social order receipt', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  -- Switched off (access '0'); set '1' to use them.
  (24, 'NC_MODULE_POPUP', '0', 'Payment_popup', 'NC details', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (25, 'PRODUCT_DISP_DEFAULT/TOPSALES', '0', 'Display', 'Top sales view', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (26, 'CUSTOMER_DETAILS_COLLECTION', '0', 'Customer', 'Customer details (1-3)', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (27, 'SUPPLIER_OR_CASHIER_NO_INPUT', '0', 'Cashier', 'Cashier number input', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (28, 'SUPPLIER_OR_CASHIER_NO_DISPLAY', '0', 'Cashier', 'Supplier (1) or cashier (2) number', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (29, 'DEFAULT_DISCOUNT', '0', 'Discount', 'Default discount', 'Active', 'Jayanagar', '2024-01-01', 'pending'),
  (30, 'CATEGORY_WISE_DISCOUNT', '0', 'Discount', 'Category-wise discount', 'Active', 'Jayanagar', '2024-01-01', 'pending');
INSERT INTO masters_creation VALUES
  (1, 'Flat_discount', '5', 'Active', 'Jayanagar', '', '2024-01-01', 'pending'),
  (2, 'Flat_discount', '10', 'Active', 'Jayanagar', '', '2024-01-01', 'pending'),
  (3, 'Cat_discount', '5', 'Active', 'Jayanagar', '', '2024-01-01', 'pending'),
  (4, 'Cashier_no', '11', 'Active', 'Jayanagar', '', '2024-01-01', 'pending'),
  (5, 'declaration', 'Goods once sold will not be taken back.', 'Active', 'Jayanagar', '', '2024-01-01', 'pending'),
  (6, 'Cat_discount', '15', 'Active', 'Jayanagar', '', '2024-01-01', 'pending');
INSERT INTO credit_customer VALUES
  (1, 'Green Leaf Hotel', '9000000010', '29AAAAA0000A1Z5', 'Jayanagar', 'Active', '3 9th Main, Jayanagar',
   '2024-01-01', 'pending');
INSERT INTO combination VALUES (1, 'TEA TIME COMBO', 2, 60, '2024-01-01', 'Jayanagar', 'pending');
