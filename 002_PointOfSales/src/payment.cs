using System.Linq;

namespace PointOfSales
{
    /// <summary>
    /// Plain data holder for one bill; fields prefixed a_ hold the advance-payment share of each
    /// mode and the unprefixed twin holds the normal payment share, so totals need both.
    /// </summary>
    class payment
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




        //delivery charges
        public double delivery_basic_charge { get; set; }
        /// <summary>
        /// Delivery tax is kept as a rate and an amount per component; the amounts are stored, not
        /// derived here, so they must be refreshed when the rate or basic charge changes.
        /// </summary>
        public double delivery_cgst_tax { get; set; }
        public double delivery_cgst_tax_amt { get; set; }
        public double delivery_sgst_tax { get; set; }
        public double delivery_sgst_tax_amt { get; set; }
        /// <summary>
        /// Stored as its own value; nothing in this class keeps it equal to basic charge plus both
        /// tax amounts.
        /// </summary>
        public double total_delivery_charge { get; set; }



        public string album_no { get; set; }
        public string shape { get; set; }



        //user who punched the order
        public string remarks { get; set; }
        public string ord_taken_by { get; set; }
        public string ord_edited_by { get; set; }




        //bill total
        public double total_basic_price { get; set; }
        public double disc_total_amt { get; set; }
        public double basic_aft_disc { get; set; }
        public double tax_aft_disc { get; set; }
        public string disc_given_by { get; set; }
        public string disc_given_to { get; set; }




        //overall total before discount->totalprice, discount amt->(discamount) and total bill price->(total_amount)





        //prices after charges here is delivery charges or packaging or so
        //finally added with these extra ones so used in total amount and calculation columns
        public double total_amount { get; set; }

        //if customer has given advance amount in payment
        public double advance_amount { get; set; }

        /// <summary>
        /// Distinct from total_paid_amount, which by the comment below covers the advance part plus
        /// this normal part.
        /// </summary>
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

        //advance paytm
        public double a_multi_paytm { get; set; }
        //normal paytm
        public double multi_paytm { get; set; }


        /// <summary>
        /// Card share of the advance; pair with multi_card for the card total of the bill.
        /// </summary>
        public double a_multi_card { get; set; }

        public double multi_card { get; set; }


        /// <summary>
        /// Cash share of the advance; pair with multi_cash for the cash total of the bill.
        /// </summary>
        public double a_multi_cash { get; set; }

        public double multi_cash { get; set; }


        /// <summary>
        /// Unlike the other wallet and card fields this one has no a_ advance twin, so an advance
        /// paid this way has no separate field here.
        /// </summary>
        public double multi_phonepay { get; set; }


        /// <summary>
        /// The nc_ fields record the person and approver for that payment mode, again split into
        /// advance and normal parts.
        /// </summary>
        public string a_nc_cust_name { get; set; }
        public string nc_cust_name { get; set; }


        public string a_nc_cust_phone { get; set; }
        public string nc_cust_phone { get; set; }


        public string a_nc_approved_by { get; set; }
        public string nc_approved_by { get; set; }


        public string a_cheque_no { get; set; }
        public string cheque_no { get; set; }


        public string a_cheque_date { get; set; }
        public string cheque_date { get; set; }


        public string a_cheque_bank { get; set; }
        public string cheque_bank { get; set; }


        public string a_neft_trans_no { get; set; }
        public string neft_trans_no { get; set; }


        public string a_neft_date { get; set; }
        public string neft_date { get; set; }


        /// <summary>
        /// NEFT keeps its own amount field alongside transaction number and date, split into
        /// advance and normal parts.
        /// </summary>
        public double a_neft_amount { get; set; }
        public double neft_amount { get; set; }


        public string a_credit_cust_name { get; set; }
        public string credit_cust_name { get; set; }


        public string a_credit_cust_phone { get; set; }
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



        /// <summary>
        /// Stored apart from total_amount; this class does not tie the two together.
        /// </summary>
        public double sd_total_amount { get; set; }




        public string branch { get; set; }




        /// <summary>
        /// Declared as double although it is a reprint value; callers reading it as a count must
        /// convert.
        /// </summary>
        public double re_print { get; set; }



        public string sync_status { get; set; }
        public string user_id { get; set; }




        /// <summary>
        /// Parameterless constructor leaves every string null and every number zero, so readers
        /// must handle unset fields.
        /// </summary>
        public payment() {}
    }
}
