using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using PointOfSales.functions1;

namespace PointOfSales
{
    public partial class Form1
    {
        /// <summary>
        /// Joins the work of backgroundWorker1, which Form1_Load starts on the primary till only: one run of
        /// Data_synch_module's worker (the pending bills, billed lines and payments sent to the head office), then,
        /// on the UI thread once Form1_Load has set the financial year, the purge of the synched bills.
        /// </summary>
        private void join_workers()
        {
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += (s, e) => new LocalDelete().local_delete();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] pending = { "select count(*) from product_billdetail where sync_status='pending' or sync_status='Waiting'",
                "select count(*) from billed_product where sd_status='running'",
                "select count(*) from payments_details where payment_status='pending'" };
            Action<synchData>[] send = { s => s.bill_details_synch(), s => s.bill_products_synch(), s => s.paymentdetails_synch() };
            using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                connection.Open();
                // Each kind is sent only if it has a pending row and the server answers a ping at that moment.
                for (int i = 0; i < pending.Length; i++)
                {
                    if (Convert.ToInt32(new SQLiteCommand(pending[i], connection).ExecuteScalar()) >= 1
                        && NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_port).Status == IPStatus.Success)
                    {
                        send[i](new synchData());
                    }
                }
            }
        }
    }
}
