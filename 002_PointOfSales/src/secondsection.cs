/*
 * Holds the header of one bill as settable properties. These cover the ids, invoice number, date
 * and time, totals before and after discount, the discount parties, a four-way payment split and
 * several status fields. Nothing here computes or validates anything, so every relationship
 * between the fields is left to the code that fills an instance.
 */
namespace PointOfSales
{
    class secondsection
    {
        public int bill_id
        {
            get;
            set;
        }
        /// <summary>
        /// in_no is an int kept beside the string invoice_no, and nothing ties one to the other.
        /// </summary>
        public int in_no
        {
            get;
            set;
        }
        public string invoice_no
        {
            get;
            set;
        }

        /// <summary>
        /// Date and time are plain strings: no parsing or format check happens, and ordering by
        /// them compares text.
        /// </summary>
        public string invoice_date
        {
            get;
            set;
        }
        public string invoice_time
        {
            get;
            set;
        }
        public double total_basic_price
        {
            get;
            set;
        }
        public double disc_total_amt
        {
            get;
            set;
        }
        public double basic_aft_disc
        {
            get;
            set;
        }
        public double tax_aft_disc
        {
            get;
            set;
        }
       
        public string disc_given_by
        {
            get;
            set;
        }
        public string disc_given_to
        {
            get;
            set;
        }
        public double total_paid_amount
        {
            get;
            set;
        }

        public string final_mop
        {
            get;
            set;
        }
        /// <summary>
        /// The four multi_ amounts are independent doubles, and nothing checks that they add up to
        /// total_paid_amount.
        /// </summary>
        public double multi_paytm
        {
            get;
            set;
        }
        public double multi_card
        {
            get;
            set;
        }
        public double multi_cash
        {
            get;
            set;
        }

        public double multi_phonepay
        {
            get;
            set;
        }
        public string nc_cust_name
        {
            get;
            set;
        }
        public string nc_cust_phone
        {
            get;
            set;
        }
        public string nc_approved_by
        {
            get;
            set;
        }
        public string status
        {
            get;
            set;
        }

        public string branch
        {
            get;
            set;
        }
        public double re_print
        {
            get;
            set;
        }
        public string sync_status
        {
            get;
            set;
        }
        public string user_id
        {
            get;
            set;
        }
    }
}
