/*
 * Carries one bill line item as plain settable properties: identifiers, category and product text,
 * quantity, rate, discount, the paired tax breakdowns and the total. No property is computed from
 * another. Whoever fills an instance must keep total_price and the tax amounts consistent with
 * quantity, basic_rate and the discount fields.
 */
namespace PointOfSales
{
    public class Items_second
    {
        /// <summary>
        /// bill_pr_id, bill_id and pr_id are separate ints. Nothing links them, and each stays 0
        /// until set.
        /// </summary>
        public int bill_pr_id
        {
            get;
            set;
        }
        public string cat_name
        {
            get;
            set;
        }
        public string product_name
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
        /// quantity is a double, so fractional amounts are allowed, and it rounds like the other
        /// double amounts here.
        /// </summary>
        public double quantity
        {
            get;
            set;
        }
        public double basic_rate
        {
            get;
            set;
        }
        public double disc_per
        {
            get;
            set;
        }
        public double disc_amount
        {
            get;
            set;
        }
        public double item_taxable_amt
        {
            get;
            set;
        }
        public double sgst_tax
        {
            get;
            set;
        }
        public double sgst_base_tax_amt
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
        public double cgst_base_tax_amt
        {
            get;
            set;
        }
        public double cgst_tax_amount
        {
            get;
            set;
        }
        public double tax_percentage
        {
            get;
            set;
        }
        public double item_tax_amt
        {
            get;
            set;
        }
        public double total_price
        {
            get;
            set;
        }
        public string bill_status
        {
            get;
            set;
        }
        public int bill_id
        {
            get;
            set;
        }
        public int pr_id
        {
            get;
            set;
        }
    }
}
