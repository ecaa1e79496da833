/*
 * Holds one payment entry for a bill as plain settable properties; dates, payment types and
 * paid_amount are strings, so any parsing or arithmetic falls to callers.
 */
namespace PointOfSales
{
    public class Sales
    {
        public int payment_id { get; set; }
        public string payment_date { get; set; }
        public string payment_types { get; set; }
        public string multi_payment { get; set; }
        public string branch { get; set; }
        public int bill_id { get; set; }
        public string user_name { get; set; }
        public string payment_status { get; set; }
        public string paid_amount { get; set; }
        public string status { get; set; }

        public Sales() {}
    }
}
