/*
 * A borderless, minimized form whose load handler reads outlet and server settings from the local
 * SQLite database into static fields and then, only on the machine whose name equals
 * Class1.primary_system, starts a background worker. The worker counts local records awaiting
 * upload in three tables and, for each table with at least one such record, calls the matching
 * synchData method once the network is available and the server host answers a ping. data_access
 * must run before the worker, because the ping target server_db_host is one of the fields it
 * fills. Failures while reading settings are swallowed silently, while failures in the worker are
 * shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using System.Configuration;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Web.UI;
using System.Management;
using System.ServiceProcess;
using MySql.Data.MySqlClient;
using Advance_Credit_Order;
using Advance_Credit_Order.functions;
using PointOfSales.functions1;

namespace PointOfSales
{
    public partial class Data_synch_module : Form
    {
        /// <summary>
        /// These stay empty unless data_access finds at least one row in outlet_deatils, in which
        /// case they take values from the first row only.
        /// </summary>
        public static string global_branch = string.Empty;
        public static string global_outno = string.Empty;
        public static string server_db_name = string.Empty;
        public static string server_user_name = string.Empty;
        public static string server_db_password = string.Empty;
        public static string server_db_host = string.Empty;
        public Data_synch_module()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the worker thread started by Data_synch_module_Load, so the form's load is not
        /// held up by the counting query, pings or uploads.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MessageBox.Show("started");
                //Check whether there are bills and products to be updated
                using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    connection.Close(); connection.Open();
                    // Each subquery is an aggregate count returning exactly one row, so joining
                    // them without conditions yields a single row of three counts; for example, 2
                    // bills with sync_status 'pending' or 'Waiting', no running products and 1
                    // pending payment give (2, 0, 1).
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

                        // Row 0 always exists because of the single-row join, and the columns are
                        // read by position in the order bills, items, payments.
                        int count = Convert.ToInt32(checkdt.Rows[0][0]);
                        int itemcount = Convert.ToInt32(checkdt.Rows[0][1]);
                        int paymentdetails = Convert.ToInt32(checkdt.Rows[0][2]);
                        // The three categories are checked independently, so a zero count skips
                        // only its own upload and the others still run.
                        if (count >= 1)
                        {
                            // Connectivity is tested again before each upload, so one that fails
                            // to reach the server skips only that upload; an empty server_db_host
                            // makes Ping.Send throw, which ends the whole run in the catch below.
                            if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_host).Status == IPStatus.Success)
                            {
                                functions1.synchData obj = new functions1.synchData();
                                obj.bill_details_synch();
                            }
                        }
                        if (itemcount >= 1)
                        {
                            if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_host).Status == IPStatus.Success)
                            {
                                functions1.synchData obj = new functions1.synchData();
                                obj.bill_products_synch();
                            }
                        }
                        if (paymentdetails >= 1)
                        {
                            if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(server_db_host).Status == IPStatus.Success)
                            {
                                functions1.synchData obj = new functions1.synchData();
                                obj.paymentdetails_synch();
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Called from the load handler before the worker starts; errors such as a missing table
        /// leave every static field at its previous value.
        /// </summary>
        public void data_access()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    connection.Open();
                    //get outlet details 
                    string outlet_details = "select outId,branch,server_db," +
                                      "server_user,server_password,server_port" +
                                      " from outlet_deatils";
                    using (SQLiteCommand outlet_det = new SQLiteCommand(outlet_details, connection))
                    {
                        DataTable outlet_dt = new DataTable();
                        SQLiteDataAdapter outlet_A = new SQLiteDataAdapter(outlet_det);
                        outlet_A.Fill(outlet_dt);
                        //if theres outlet details
                        if (outlet_dt.Rows.Count > 0)
                        {
                            global_outno = outlet_dt.Rows[0][0].ToString();
                            global_branch = outlet_dt.Rows[0][1].ToString();
                            server_db_name = outlet_dt.Rows[0][2].ToString();
                            server_user_name = outlet_dt.Rows[0][3].ToString();
                            server_db_password = outlet_dt.Rows[0][4].ToString();
                            // The host to ping is taken from the sixth selected column,
                            // server_port.
                            server_db_host = outlet_dt.Rows[0][5].ToString();
                        }//end outlet data avail
                    }//end oulet details command

                    connection.Close();
                }//end connection
            }
            catch
            {

            }
        }

        private void Data_synch_module_Load(object sender, EventArgs e)
        {
            data_access();//access important datas
            // Only the machine whose name matches Class1.primary_system synchs; on any other
            // machine the form loads without starting the worker.
            if (Class1.primary_system.ToString() == Environment.MachineName.ToString())
            {
                // RunWorkerAsync throws InvalidOperationException while the worker is already
                // busy, so a second start is skipped.
                if (!backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.RunWorkerAsync(DateTime.UtcNow);
                }
            }
            MessageBox.Show("loaded");
        }
    }
}
