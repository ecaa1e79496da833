/*
 * Defines two product records whose first 21 properties match by name and type, from pr_id through
 * data_transfer. topsales is internal and adds ten more: token fields, sales type, category text,
 * stock limit, sorting order, sales count and image path. other_topsales is public and stops at
 * data_transfer. The two share no base type, so moving data between them means copying each
 * property. Neither class holds any logic.
 */
namespace PointOfSales
{
    /// <summary>
    /// With no access modifier it is internal, so only this assembly can use it.
    /// </summary>
    class topsales
    {
        public int pr_id
        {
            get;
            set;
        }
        public string product_name
        {
            get;
            set;
        }
        public string hsn_code
        {
            get;
            set;
        }
        public int product_no
        {
            get;
            set;
        }
        public string product_code
        {
            get;
            set;
        }
        public string uom
        {
            get;
            set;
        }
        /// <summary>
        /// Rates, tax amounts and price are independent doubles; for example, price is not derived
        /// here from basic_rate and basic_tax_amount.
        /// </summary>
        public double basic_rate
        {
            get;
            set;
        }
        public double basic_tax_percent
        {
            get;
            set;
        }
        public double basic_tax_amount
        {
            get;
            set;
        }
        public double sgst_tax
        {
            get;
            set;
        }
        public double sgst_tax_amount
        {
            get;
            set;
        }
        public double cgst_tax
        {
            get;
            set;
        }
        public double cgst_tax_amount
        {
            get;
            set;
        }
        public double price
        {
            get;
            set;
        }
        public double discount_perc
        {
            get;
            set;
        }
        /// <summary>
        /// product_stock and stock_limit are both doubles, so fractional stock is possible, and
        /// this class never compares them.
        /// </summary>
        public double product_stock
        {
                get;
                set;
        }
        public string product_status
        {
            get;
            set;
        }
        public int pr_cat_id
        {
            get;
            set;
        }
        /// <summary>
        /// effective_from is a string, so nothing validates it as a date and sorting by it compares
        /// text.
        /// </summary>
        public string effective_from
        {
            get;
            set;
        }
        public string branch
        {
            get;
            set;
        }
        public string data_transfer
        {
            get;
            set;
        }
        /// <summary>
        /// token and tokengroup are ints that default to 0 when not set.
        /// </summary>
        public int token
        {
            get;
            set;
        }
        public int tokengroup
        {
            get;
            set;
        }
        public string social_order
        {
            get;
            set;
        }
        public string sales_item_type
        {
            get;
            set;
        }
        public string pr_category
        {
            get;
            set;
        }
        public string qty_sales_type
        {
            get;
            set;
        }
        public double stock_limit
        {
            get;
            set;
        }
        /// <summary>
        /// sorting_order and sales_count are doubles, so ordering by them can involve fractional
        /// values.
        /// </summary>
        public double sorting_order
        {
            get;
            set;
        }
        public double sales_count
        {
            get;
            set;
        }
        public string product_image_path
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Because it repeats the first 21 properties of topsales without inheriting from it, a
    /// topsales instance cannot be passed where an other_topsales is expected.
    /// </summary>
    public class other_topsales
    {
        public int pr_id
        {
            get;
            set;
        }
        public string product_name
        {
            get;
            set;
        }
        public string hsn_code
        {
            get;
            set;
        }
        public int product_no
        {
            get;
            set;
        }
        public string product_code
        {
            get;
            set;
        }
        public string uom
        {
            get;
            set;
        }
        public double basic_rate
        {
            get;
            set;
        }
        public double basic_tax_percent
        {
            get;
            set;
        }
        public double basic_tax_amount
        {
            get;
            set;
        }
        public double sgst_tax
        {
            get;
            set;
        }
        public double sgst_tax_amount
        {
            get;
            set;
        }
        public double cgst_tax
        {
            get;
            set;
        }
        public double cgst_tax_amount
        {
            get;
            set;
        }
        public double price
        {
            get;
            set;
        }
        public double discount_perc
        {
            get;
            set;
        }
        /// <summary>
        /// This is the same double stock field as in topsales, but here it has no matching
        /// stock_limit.
        /// </summary>
        public double product_stock
        {
            get;
            set;
        }
        public string product_status
        {
            get;
            set;
        }
        public int pr_cat_id
        {
            get;
            set;
        }
        public string effective_from
        {
            get;
            set;
        }
        public string branch
        {
            get;
            set;
        }
        public string data_transfer
        {
            get;
            set;
        }
    }
}
