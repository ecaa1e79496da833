/*
 * Holds one catalogue product as mutable auto-properties with no logic or explicit constructor, so
 * numbers start at 0 and strings at null until a caller fills them.
 */
namespace PointOfSales
{
    class product
    {
        public int pr_id { get; set; }
        public string product_name { get; set; }
        public string hsn_code { get; set; }
        /// <summary>
        /// product_no is an int here but a string in Items, so moving it between the two needs a
        /// conversion.
        /// </summary>
        public int product_no { get; set; }
        public string product_code { get; set; }
        public string uom { get; set; }
        public double basic_rate { get; set; }
        /// <summary>
        /// Tax percentages and tax amounts are independent fields; nothing here derives an amount
        /// from a rate, so callers must set both.
        /// </summary>
        public double basic_tax_percent { get; set; }
        public double basic_tax_amount { get; set; }
        public double sgst_tax { get; set; }
        public double sgst_tax_amount { get; set; }
        public double cgst_tax { get; set; }
        public double cgst_tax_amount { get; set; }
        public double price { get; set; }
        public double discount_perc { get; set; }
        public double product_stock { get; set; }
        public string product_status { get; set; }
        public int pr_cat_id { get; set; }
        public string effective_from { get; set; }
        public string branch { get; set; }
        public string data_transfer { get; set; }
        public int token { get; set; }
        public int tokengroup { get; set; }
        public string social_order { get; set; }
        public string sales_item_type { get; set; }
        public string pr_category { get; set; }
        public string qty_sales_type { get; set; }
        public double stock_limit { get; set; }
        public double sorting_order { get; set; }
        public double sales_count { get; set; }
        /// <summary>
        /// Only the path string is stored; no image is loaded here.
        /// </summary>
        public string product_image_path { get; set; }
    }
}
