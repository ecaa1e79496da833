/*
 * Holds application-wide state as public static fields: branch and financial-year details, mode
 * flags, bill identifiers, per-payment-mode amounts, cheque, NEFT and customer details, and one
 * DataTable. Because these fields are static, every class that reads or writes them shares one
 * copy for the life of the process. A value set by one screen stays until something overwrites it.
 * The class has no methods, so any reset between bills has to be done by the code that uses it.
 * Five instance properties also give the class the shape of one application setting record.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using Newtonsoft.Json;
using Advance_Credit_Order;
using System.Web;
using System.Security.Cryptography;

namespace Advance_Credit_Order
{
    public class Class1
    {//Defining Variables
        /// <summary>
        /// These branch and financial-year strings stay null until assigned, so code that reads
        /// them before setup gets null.
        /// </summary>
        public static string branch_location;
        public static string branch;
        public static string mobile_no;
        public static string branch_name;
        public static string branch_title;
        public static string status;
        public static string fy_start;
        public static string fy_end;
        public static string fy;
        /// <summary>
        /// These are instance properties, unlike the rest of the class, so each object carries its
        /// own setting values apart from the shared static state.
        /// </summary>
        public int app_setting_id { get; set; }
        public string setting_name { get; set; }
        public string setting_access { get; set; }
        public string setting_type { get; set; }
        public string setting_title { get; set; }

        
        /// <summary>
        /// Every integer flag and id starts at zero, which is also the value it keeps until some
        /// code assigns it.
        /// </summary>
        public static int userid = 0;
        public static int viewflag = 0;
        public static int editflag = 0;
        public static int billflag = 0;
        public static int bill_id = 0;
        public static int cr_bill_id = 0;
        public static int cr_editflag = 0;
        public static double bill_amt = 0;
        public static int flagdiscount = 0;
        public static int flagadv = 0;
        public static int falgcr = 0;
        public static int flagCheckChange = 0;
        public static int flagExPMode = 0;
        public static string advanceOrder_place_msg_link = string.Empty;
        public static string advanceOrder_edit_intimation_link = string.Empty;
        public static string advanceOrder_edit_intimation_num = string.Empty;
        public static string advanceOrder_invoice_msg_link = string.Empty;
        /// <summary>
        /// The paid amounts are doubles, so their totals carry floating-point rounding; for
        /// example, 0.1 + 0.2 does not equal exactly 0.3.
        /// </summary>
        public static double cash_paid = 0, card_paid = 0, nc_paid = 0, checue_paid = 0, neft_paid = 0, paytm_paid = 0;
        public static double multi_card_paid = 0, multi_cash_paid = 0, multi_paytm_paid = 0, multi_phonepe_paid = 0;
        public static int multi_cardID = 0, multi_cashID = 0, multi_paytmID = 0, multi_phonepeID = 0;
        /// <summary>
        /// The c_ prefixed fields repeat the multi-payment ids, values, and cheque, NEFT and
        /// customer details as a second, independent set, so writing one set leaves the other
        /// unchanged.
        /// </summary>
        public static int c_multi_cardID = 0, c_multi_cashID = 0, c_multi_paytmID = 0, c_multi_phonepeID = 0;
        public static int cashflag = 0, cardflag = 0, ncflag = 0, multiflag = 0, paytmflag = 0, phonepeflag = 0, chequeflag = 0, neftflag = 0;

        public static int SWIGGYSTORE = 0;
        public static int discApplied = 0;

        public static int combo_bill_id = 0;
        public static int combo_view = 0;
        public static int combo_edit = 0;
        public static int combination_id = 0;
        public static int combo_bill = 0;

        public static int cflagCheckChange = 0;
        public static int cflagExPMode = 0;
        public static int IsError = 0;
        public static int record_inserted = 0;
        public static int record_inserted1 = 0;
        public static int record_inserted2 = 0;
        public static string DefaultPrinter = string.Empty;
        public static int tokenflag = 0;
        public static int re_print = 0;
        public static int IsSocial_order = 0;
        public static int INVOICE_FORMAT = 0;
        public static string primary_system = String.Empty;
        public static int IsConnected = 0;

        public static string ExPayment = String.Empty;
        public static string presentPayment = String.Empty;
        public static string combo_ExPayment = String.Empty;
        public static string combo_presentPayment = String.Empty;

        public static int multiPayment_changed = 0;
        public static double multi_cash_val = 0, multi_card_val = 0, multi_paytm_val = 0, multi_phonepe_val = 0;
        public static int combo_multiPayment_changed = 0;

        public static double c_multi_cash_val = 0, c_multi_card_val = 0, c_multi_paytm_val = 0, c_multi_phonepe_val = 0;
        /// <summary>
        /// The NEFT transaction and cheque numbers are longs, so they can hold up to 19 digits,
        /// while neft_payment_val is the string "0" and must be parsed before any arithmetic.
        /// </summary>
        public static long neft_tr_num_val = 0; public static string neft_date_val = ""; public static string neft_payment_val = "0";
        public static long cq_num_val = 0; public static string cq_date = ""; public static string cq_bank_val = "";
        public static string nc_cust_name_val = ""; public static string nc_cust_phone_val = ""; public static string nc_approved_by_val = "";

        public static long c_neft_tr_num_val = 0; public static string c_neft_date_val = ""; public static string c_neft_payment_val="0";
        public static long c_cq_num_val = 0; public static string c_cq_date = ""; public static string c_cq_bank_val = "";
        public static string c_nc_cust_name_val = ""; public static string c_nc_cust_phone_val = ""; public static string c_nc_approved_by_val = "";

        /// <summary>
        /// These three grid values are separate counters, all starting at zero, and changing one
        /// does not affect the others.
        /// </summary>
        public static int last_grid = 0,cr_last_grid=0,com_last_grid=0;
        /// <summary>
        /// outlet_details is created once, when the class is first used. Filling it changes the
        /// single shared table, and reassigning the field replaces that table for every reader.
        /// </summary>
        public static DataTable outlet_details = new DataTable();
    }
}
