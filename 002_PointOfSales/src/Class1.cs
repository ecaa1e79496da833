/*
 * Defines plain data holders for product categories and a static class of process-wide settings,
 * flags, SMS targets and session totals. The category types carry only auto-properties, and Class1
 * has only static fields, so any code in the program reads and writes the same single copy of each
 * value.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using System.ServiceProcess;
using Advance_Credit_Order;


namespace PointOfSales
{
   /// <summary>
   /// Property bag for one category row; it is internal, unlike other_category, and adds
   /// sales_item_type.
   /// </summary>
   class category
    {
       public int pr_cat_id { get; set; }       
       public string pr_cat_name { get; set; }       
       public double discount { get; set; }	
       /// <summary>
       /// Kept alongside discount as a separate rate; the shown code applies neither.
       /// </summary>
       public double cr_discount { get; set; }
       public string status { get; set; }
       public string effective_from { get; set; }
       public string data_transfer { get; set; }
       
       public string sales_item_type { get; set; }
       
    }

   /// <summary>
   /// Public type with the same fields as category except sales_item_type.
   /// </summary>
   public class other_category
   {
        public int pr_cat_id { get; set; }
        public string pr_cat_name { get; set; }
        public double discount { get; set; }
        public double cr_discount { get; set; }
        public string status { get; set; }
        public string effective_from { get; set; }
        public string data_transfer { get; set; }

         
   }
    /// <summary>
    /// Has no methods or constructor, so every field keeps its initializer value until outside code
    /// assigns it.
    /// </summary>
    class Class1
    {
        
        /// <summary>
        /// Has no initializer, so it starts at the int default of 0.
        /// </summary>
        public static int Connect_Timeout;
       
        public static string fy_start,fy_end,fy;
        public static int bill_id = 0;
        /// <summary>
        /// Integer flags and counters, all starting at 0.
        /// </summary>
        public static int tokenflag = 0, flag_santhe_enabled = 0, flagsanthe = 0, flagcounter = 0, flagcustomer = 0, category_section = 0, sms_details = 0, receipt_print = 0,record_inserted=0,record_inserted1 = 0, record_inserted2 = 0;
        public static double net_speed = 0;
        public static int pr_bill_sych = 0, pr_bill_detail_synch = 0, payment_synch = 0;
        public static string user_name = string.Empty;
        public static int re_print = 0, IsSocial_order = 0, user_id = 0, product_pic = 0;
        /// <summary>
        /// Strings start empty rather than null, so reading one before it is set gives an empty
        /// string.
        /// </summary>
        public static string sms_link = string.Empty, branch = string.Empty,
         mobile_no = string.Empty, branch_title = string.Empty, branch_location = string.Empty, counterbill_cust_sms_link = string.Empty;


        public static string qty_decimal_intimation_link = string.Empty, qty_decimal_intimation_num = string.Empty;
        public static string custDetails_empty_intimation_link = string.Empty, custDetails_empty_intimation_num = string.Empty;
        public static string counter_advanceOrder_cust_sms_link = string.Empty, counter_advanceOrder_dlvr_cust_sms_link = string.Empty, counter_advanceOrder_dlvr_cust_sms_num = string.Empty;
        public static string counter_logout_sms_link = string.Empty, counter_logout_sms_num = string.Empty;
        public static string dayend_link = string.Empty, dayend_sales_sms_num = string.Empty;
        public static string dayend_otp_link = string.Empty, dayend_otp_sms_num = string.Empty;

        public static int login_bill = 0, logout_bill = 0;
        public static double session_sales = 0;


        public static string DefaultPrinter = string.Empty;
        public static double items_disp_count = 0.0;
        public static string primary_system = string.Empty;
      
        public static int IsConnected = 0;
        /// <summary>
        /// Created once when Class1 is first used; assigning a new table replaces it for every
        /// reader.
        /// </summary>
        public static System.Data.DataTable outlet_details = new System.Data.DataTable();
        public static int Fin_year_type = 0;
        public static int cust_det=0;
        public static int PODUCT_DISP = 0;
        public static int last_grid = 0;
        public static int last_grid_BILL_EDIT = 0;
        /// <summary>
        /// Created once and shared like outlet_details.
        /// </summary>
        public static System.Data.DataTable Waiters_list = new System.Data.DataTable();
    }
}
