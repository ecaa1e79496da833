using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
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
        private void wire_sync_worker()
        {
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LocalDelete obj = new LocalDelete();
            obj.local_delete();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                connection.Open();
                string checkifbillsCommand = "SELECT p.bill_count,b.item_count,d.payment_count from" +
                    "(select count(*) as bill_count from product_billdetail where ((sync_status='pending' or sync_status = 'Waiting')))" +
                    " p join " +
                    "(select count(*) as item_count from billed_product where sd_status='running') b " +
                    "join (select count(*) as payment_count from payments_details where payment_status ='pending' )" +
                    " d ";
                using (SQLiteCommand checkifbills = new SQLiteCommand(checkifbillsCommand, connection))
                {
                    DataTable checkdt = new DataTable();
                    SQLiteDataAdapter checkifbillA = new SQLiteDataAdapter(checkifbills);
                    checkifbillA.Fill(checkdt);

                    int count = Convert.ToInt32(checkdt.Rows[0][0]);
                    int itemcount = Convert.ToInt32(checkdt.Rows[0][1]);
                    int paymentdetails = Convert.ToInt32(checkdt.Rows[0][2]);
                    // Each kind is sent only if it has a pending row and the server answers a ping at that moment.
                    if (count >= 1)
                    {
                        if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_host).Status == IPStatus.Success)
                        {
                            synchData obj = new synchData();
                            obj.bill_details_synch();
                        }
                    }
                    if (itemcount >= 1)
                    {
                        if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_host).Status == IPStatus.Success)
                        {
                            synchData obj = new synchData();
                            obj.bill_products_synch();
                        }
                    }
                    if (paymentdetails >= 1)
                    {
                        if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_host).Status == IPStatus.Success)
                        {
                            synchData obj = new synchData();
                            obj.paymentdetails_synch();
                        }
                    }
                }
            }
        }
    }
}
