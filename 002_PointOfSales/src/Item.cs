/*
 * A plain data class of auto-implemented properties with no behaviour. It has no access modifier,
 * so it is internal and visible only inside its assembly.
 */
namespace PointOfSales
{
    class Item
    {
        /// <summary>
        /// Until set, string properties hold null and the two int properties hold zero.
        /// </summary>
        public int auth_id { get; set; }
        public string mobile_no { get; set; }
        public string branch_name { get; set; }
        public string branch_title { get; set; }
        public string address { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string status { get; set; }
        public string owner_num { get; set; }
        public string admin_num { get; set; }
        public int message_id { get; set; }
        public string message_url { get; set; }
        public string mobile { get; set; }
        public string branch_location { get; set; }
        public string branch { get; set; }
    }
}
