/*
 * Rebuilds the local database with one outlet, a cash payment setting, a cake category and
 * product, and one pending bill. It then opens MainForm on its order-list tab and checks that the
 * grid shows exactly that bill, with its invoice number, customer name and status.
 */
using System.Linq;
using System.Windows.Forms;
using Advance_Credit_Order;
using Xunit;

namespace PosTests
{
    public class OrderScreenTests
    {
        [Fact]
        public void Order_list_shows_a_pending_order()
        {
            // Create deletes the configured database file and rebuilds it from the shipped schema
            // before these inserts run, so the order list can only see this one bill.
            TestDb.Create(
                "INSERT INTO outlet_deatils(outId,branch,branch_title,invoice_prefix) VALUES(1,'BLR01','Sample Bakery','SB')",
                "INSERT INTO application_setting VALUES(1,'CASH',1,'Payment','CASH','Active','BLR01')",
                "INSERT INTO product_category VALUES(1,'Cakes',10,5,'Active','BLR01','0','0')",
                "INSERT INTO product(pr_id,product_name,price,product_status,pr_cat_id,social_order) VALUES(1,'Black Forest 1kg',590,'Active',1,'0')",
                "INSERT INTO product_billdetail(bno,bill_no,bill_date,cust_name,cust_phone,status,stlmnt_status,delivery_date,mop) " +
                "VALUES(1,'SBAD26270001','2026-12-13','Ravi Kumar','9000000003','pending','pending','2026-12-14','CASH')");
            var form = new MainForm();
            form.Show();
            try
            {
                Application.DoEvents();
                var tabs = (TabControl)form.Controls.Find("tabControl1", true).Single();
                tabs.SelectedTab = (TabPage)form.Controls.Find("tabPage11", true).Single();
                // The test relies on selecting this tab to fill dataGridView3; DoEvents pumps the
                // messages it raises before the rows are read.
                Application.DoEvents();
                var list = (DataGridView)form.Controls.Find("dataGridView3", true).Single();
                // Single fails unless the grid holds exactly one row, so an extra or missing order
                // is caught.
                var order = list.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("SBAD26270001", order.Cells[0].Value);
                Assert.Equal("Ravi Kumar", order.Cells[2].Value);
                Assert.Equal("pending", order.Cells[4].Value);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the form open for the
                // next test.
                form.Close();
            }
        }
    }
}
