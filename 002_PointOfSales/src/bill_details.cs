using System.Linq;

namespace PointOfSales
{
    /// <summary>
    /// Bill record like payment but without the a_ advance split, delivery charge breakdown or
    /// sd_total_amount, and with order_type added.
    /// </summary>
    public class bill_details
    {
        public int bill_id { get; set; }
        public int bno { get; set; }
        public string bill_no { get; set; }
        public string bill_date { get; set; }
        public string bill_time { get; set; }

        public int in_no { get; set; }

        //if the current bill is from invoice section has a invoice no for backend track
        public string invoice_no { get; set; }
        public string invoice_date { get; set; }
        public string invoice_time { get; set; }
        public string edit_date { get; set; }
        public string edit_time { get; set; }


        //customer info
        public string cust_name { get; set; }
        public string cust_phone { get; set; }
        public string cust_gst { get; set; }
        public string cust_address { get; set; }



        public string album_no { get; set; }
        public string shape { get; set; }





        //user who punched the order
        public string remarks { get; set; }
        public string ord_taken_by { get; set; }
        public string ord_edited_by { get; set; }







        //overall total before discount->totalprice, discount amt->(discamount) and total bill price->(total_amount)
        public double total_basic_price { get; set; }
        /// <summary>
        /// Example per the comment above: basic 500 with discount 50 gives 450 after discount,
        /// before tax and charges.
        /// </summary>
        public double disc_total_amt { get; set; }
        public double basic_aft_disc { get; set; }
        public double tax_aft_disc { get; set; }
        public string disc_given_by { get; set; }
        public string disc_given_to { get; set; }


        //prices after charges here is delivery charges or packaging or so
        //finally added with these extra ones so used in total amount and calculation columns
        public double total_amount { get; set; }

        //if customer has given advance amount in payment
        public double advance_amount { get; set; }

        public double paid_amt { get; set; }

        //if there is any bill balance for punching the order
        public double balance_amount { get; set; }

        //for advance part+normal part payment amount calculation
        public double total_paid_amount { get; set; }

        //if any return or refund track it too
        public double refunded_amt { get; set; }

        //mode of payment
        public string mop { get; set; }

        //this has final_mop from where we take it for bill printing. 
        public string final_mop { get; set; }

        /// <summary>
        /// Each multi_ field holds the share paid by that mode when a bill is split across modes.
        /// </summary>
        public double multi_paytm { get; set; }

        public double multi_card { get; set; }

        public double multi_cash { get; set; }

        public double multi_phonepay { get; set; }

        public string nc_cust_name { get; set; }

        public string nc_cust_phone { get; set; }

        public string nc_approved_by { get; set; }

        public string cheque_no { get; set; }

        public string cheque_date { get; set; }

        public string cheque_bank { get; set; }

        public string neft_trans_no { get; set; }

        public string neft_date { get; set; }

        /// <summary>
        /// NEFT has an amount field alongside transaction number and date.
        /// </summary>
        public double neft_amount { get; set; }

        public string credit_cust_name { get; set; }

        public string credit_cust_phone { get; set; }

        //if delivery is there for the order
        //in dd-mm-yyyy form
        public string delivery_date { get; set; }
        //in hh:mm am/pm form
        public string delivery_time { get; set; }

        //saturday sunday tc
        public string delivery_day { get; set; }
        public string delivery_mode { get; set; }

        //incase if delivery_mode is pickup possible then store the details of who picked up the bill custmor or user
        public string picked_up_name { get; set; }
        public string picked_up_id { get; set; }

        //if there is any other description about the order
        public string msg { get; set; }
        public string ord_remarks { get; set; }

        //the tracking of cancelation and refund
        public string cancelled_date { get; set; }
        public string refunded_date { get; set; }
        public string status { get; set; }



        //settlement tracking
        public string stlmnt_status { get; set; }
        public string stlmnt_date { get; set; }



        public string branch { get; set; }




        /// <summary>
        /// Double, though used as a reprint marker; convert before treating it as a count.
        /// </summary>
        public double re_print { get; set; }



        public string sync_status { get; set; }
        public string user_id { get; set; }


        public string order_type { get; set; }
        /// <summary>
        /// All fields start null or zero.
        /// </summary>
        public bill_details() {}
    }
}
