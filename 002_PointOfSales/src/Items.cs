/*
 * Holds one bill line as public auto-properties with no behaviour: product details, quantity and
 * rates, discount, the SGST/CGST split and derived totals, plus bill and product ids and status
 * strings. The class computes nothing, so derived amounts stay consistent only if callers
 * recompute them after changing rates, quantity or discount.
 */
namespace PointOfSales
{
    public class Items
    {
        public int bill_pr_id { get; set; }
        public string cat_name { get; set; }
        public string product_name { get; set; }
        public string product_no { get; set; }
        public string hsn_code { get; set; }
        public string uom { get; set; }
        public double basic_rate { get; set; }
        public double tax_percentage { get; set; }
        public double sgst_tax { get; set; }
        public double sgst_base_tax_amt { get; set; }
        public double cgst_tax { get; set; }
        public double cgst_base_tax_amt { get; set; }




        public double pc_qty { get; set; }
        public double quantity { get; set; }
        public double basic_price { get; set; }
        public double price { get; set; }




        public double disc_per { get; set; }
        public double disc_amount { get; set; }

        //after disc taxable amoutn
        public double item_taxable_amt { get; set; }

        //sgst
        public double sgst_tax_amount { get; set; }

        //cgst
        public double cgst_tax_amount { get; set; }

        //sgst+cgst
        public double item_tax_amt { get; set; }




        //sub total = taxable + taxamt
        public double total_price { get; set; }




        public string sd_status { get; set; }
        public string bill_status { get; set; }




        /// <summary>
        /// bill_id and pr_id are plain ints defaulting to 0, separate from bill_pr_id; nothing here
        /// ties them together.
        /// </summary>
        public int bill_id { get; set; }
        public int pr_id { get; set; }




        public string edit_status { get; set; }




        public string disc_type { get; set; }
        public string sales_type { get; set; }




        /// <summary>
        /// Leaves numbers at 0 and strings null until a caller sets them.
        /// </summary>
        public Items() {}
    }
}
