/*
 * Loads outlet details from the local SQLite database into a shared table, builds the next invoice
 * number and shows it on the open main form, and reports on a cashier's session at logout. The
 * work goes through frm, the open Form1 found by name, which supplies the user id and name and
 * receives the invoice label. State is shared through static Class1 fields: load_outlet fills
 * Class1.outlet_details, whose row 0 column 9 invoice_creation uses as the prefix, so load_outlet
 * must run first. logout_sms_trigger texts a session sales summary through an HTTP SMS link, and
 * logout_sms lists the session's bills from the server and local tables.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Net;
using PointOfSales;
using System.Web;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Management;
using System.Net.Mail;
using System.Threading;
using PointOfSales.functions1;
using Advance_Credit_Order;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.ServiceProcess;
namespace PointOfSales.functions1
{
    public class Functions: Form1
    {
        /// <summary>
        /// Looked up when the object is constructed; if no form named "Form1" is open this is null
        /// and every method that touches frm throws.
        /// </summary>
        private Form1 frm = (Form1)Application.OpenForms["Form1"];

        public void load_outlet() {

            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Close();
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "select branch_title,org_name,land_no,mobile,gstin_no,address1,address2,website_name,cin_no,invoice_prefix from outlet_deatils";
                // The rows actually used are the ones the adapter fetches in Fill below.
                cmd.ExecuteNonQuery();
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                // Column order matters: invoice_prefix is column 9, which invoice_creation reads
                // from row 0 of this shared table.
                da.Fill(Class1.outlet_details);
                conn.Close();
            }

        }
        public void invoice_creation() {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                sDate = DateTime.Now.ToString();
                datevalue = (Convert.ToDateTime(sDate.ToString()));
                dy = datevalue.Day.ToString();
                mn = datevalue.Month.ToString();
                // Keeps only the last two digits of the year, e.g. 2024 gives 24.
                year = datevalue.Year % 100;
                invs_time = DateTime.Now.ToString("hh:mm tt");
                // This yyyy-MM-dd text is the value compared to invoice_date in daily numbering,
                // so it has to match how bill dates are stored.
                invs_date = DateTime.Now.ToString("yyyy-MM-dd");
                string fnlDate = DateTime.Now.ToString("dd-MM-yyyy");


                string str;
                // With flag_santhe_enabled set to 1 numbering restarts every day (highest number
                // among today's bills); otherwise it runs across the financial year from fy_start
                // to fy_end. CREDIT bills are left out in both modes.
                if (Class1.flag_santhe_enabled == 1)
                    str = "select max(in_no) from product_billdetail where mop!='CREDIT' AND invoice_date=@invoice_date";
                else
                    str = "select max(in_no) from product_billdetail where mop!='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end";

                using (SQLiteCommand cmd_invoice_no = new SQLiteCommand(str, conn))
                {
                    if (Class1.flag_santhe_enabled == 1)
                    {
                        cmd_invoice_no.Parameters.AddWithValue("@invoice_date", invs_date);
                    }
                    else
                    {
                        cmd_invoice_no.Parameters.AddWithValue("@fy_start", Convert.ToString(Class1.fy_start));
                        cmd_invoice_no.Parameters.AddWithValue("@fy_end", Convert.ToString(Class1.fy_end));
                    }
                    DataTable dt = new DataTable();
                    SQLiteDataAdapter da_invoice_no = new SQLiteDataAdapter(cmd_invoice_no);
                    da_invoice_no.Fill(dt);


                    if (dt.Rows.Count > 0)
                    {
                        in_no = 0;
                        // MAX over no matching rows still returns one row holding NULL, which
                        // prints as an empty string, so an empty period starts from 0.
                        if (dt.Rows[0][0].ToString() == "")
                        { in_no = 0; }
                        else
                        {
                            in_no = Convert.ToInt32(dt.Rows[0][0]);
                        }



                        // First invoice of the period gets counter 1, written as six digits.
                        if (in_no == 0)
                        {


                            in_no = 1;
                            string s = "000001";
                            int st = year + 1;



                            // Invoice number is the outlet prefix, then Class1.fy, then the
                            // six-digit counter.
                            invs_nos = Class1.outlet_details.Rows[0][9].ToString()  + Class1.fy + s;
                        }
                        else
                        {
                            in_no = in_no + 1;
                            string ar = in_no.ToString();
                            string str1 = "";

                            // Adds one zero for each missing digit up to six: for in_no 42, "42"
                            // has length 2, so i runs 2..5 and four zeros give "000042". A counter
                            // of seven or more digits gets no padding.
                            for (int i = ar.Length; i <= 5; i++)
                            {

                                str1 = str1 + "0";
                            }

                            int st = year + 1;
                            invs_nos = Class1.outlet_details.Rows[0][9].ToString()  + Class1.fy  + str1 + in_no;
                        }
                    }

                    // The number is shown on the main form and also kept in invs_nos.
                    frm.label34.Text = invs_nos;
                }
                conn.Close();
            }
        }

        public void logout_sms_trigger()
        {
            // Without a network connection nothing is queried or sent; only a message is shown.
            if (NetworkInterface.GetIsNetworkAvailable())
            { 
           
          
            try
            {
                    // Missing SMS link or number is reported, but execution carries on and the
                    // request below is still attempted.
                    if (Class1.counter_logout_sms_link == "" || Class1.counter_logout_sms_num == "")
                    {
                        MessageBox.Show("Unable to fetch SMS credentials ");
              
                    }
                    else
                    {
 
                     
                    }
                                   
               
                string dDate = DateTime.Today.ToString("yyyy-MM-dd");
                frm.data_access();
                // Server connection built from Form1's static server settings, read after
                // frm.data_access() is called; port 3306 with TLS required.
                MySqlConnection mysqlConnection = new MySqlConnection("Database='" + Form1.server_db_name + "';Port=3306;Data Source='" + Form1.server_db_host + "';User Id='" + Form1.server_user_name + "';Password='" + Form1.server_db_password + "';SslMode=Required;Convert Zero Datetime=True; " + " Connect Timeout=60");
                {
                    using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        conn.Close();
                        conn.Open();

                        mysqlConnection.Close();
                        mysqlConnection.Open();
                        int uid = frm.getuserid;

                       
                    

                        ///logout bill 
                        using (SQLiteCommand cmd_logout_bill = new SQLiteCommand("SELECT max(bill_id) as max_id FROM product_billdetail", conn))
                        {
                            DataTable d_logout_bill = new DataTable();
                            SQLiteDataAdapter datt_logout_bill = new SQLiteDataAdapter(cmd_logout_bill);
                            datt_logout_bill.Fill(d_logout_bill);
                            // If product_billdetail is empty the MAX is NULL, Convert.ToInt32
                            // throws, and the general catch below logs it.
                            Class1.logout_bill = Convert.ToInt32(d_logout_bill.Rows[0][0]);
                        
                        
                         // Sends only when at least one bill exists since login (last bill id not
                         // below the login bill id) and the session's sales are positive.
                         if (Class1.logout_bill >= Class1.login_bill && Class1.session_sales>0)
                        {



                            {
                        

                                using (WebClient client = new WebClient())
                        {
                        
                        // Sets TLS 1.2 for the whole process before the HTTPS call.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        client.Headers.Add("user-agent", "Only a test!");

                                    string sms = Class1.branch_title + "  " + Class1.branch + " " + "current cashier sales as of now : " + Class1.session_sales + "." + " his log in bill no : " + Class1.login_bill + "." + "His log out bill no : " + Class1.logout_bill + " and cashier is " + frm.getusername + " on " + Class1.branch;

                                    // The SMS link is expected to already carry a query string,
                                    // since "&to=" and "&message=" are appended directly; the text
                                    // is URL-encoded as ISO-8859-1.
                                    string url = Class1.counter_logout_sms_link + "&to=" + Class1.counter_logout_sms_num + "&message=" +
                        HttpUtility.UrlEncode(sms, System.Text.Encoding.GetEncoding("ISO-8859-1"));

                        // Synchronous call on the calling thread; it waits until the gateway
                        // replies or fails, and network failures land in the silent WebException
                        // and SocketException handlers.
                        string response = client.DownloadString(url);

                        if (response.Contains("OK"))
                            {
                    
                        }
                        else
                            {

                        }

                    }

                }
            }

        }
                    }

            }
                }

                
            catch (ArgumentNullException)
            {
                    // Names the empty setting, checking the number before the link.
                    if (Class1.counter_logout_sms_num=="" )
                    {
                        MessageBox.Show("Null Value(NUMBER)");
                    }
                   else if (Class1.counter_logout_sms_link == "")
                    {
                        MessageBox.Show("Null Value(URL)");
                    }
            }
            catch (WebException)
            {
            }
            catch (SocketException)
            {
            }
                catch (Exception ex)
                {
                    if (Class1.counter_logout_sms_num == "")
                    {
                        MessageBox.Show("Null Value(NUMBER)");
                    }
                    else if (Class1.counter_logout_sms_link == "")
                    {
                        MessageBox.Show("Null Value(URL)");
                    }


                    // Other errors are appended to ErrorLog.txt in the startup folder, one line
                    // with the exception, the time, the method tag and the machine name; the file
                    // is created on first use.
                    string path = Application.StartupPath + "/" + "ErrorLog.txt";
                if (!File.Exists(path))
                {
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + "Logout_sms_trigger" + SystemInformation.ComputerName.ToString());
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine(ex.ToString() + "-" + DateTime.Now.ToString() + "-" + "Logout_sms_trigger" + SystemInformation.ComputerName.ToString());
                    }
                }
            }
                finally { 
              

                }
            }
            else
            {
                MessageBox.Show("Internet Unavailable!!");
            }

        }
        /// <summary>
        /// Lists, for the current user and today's date, the bills made between the last login and
        /// logout, first from the server and then from the local database, each in a message box.
        /// </summary>
        public void logout_sms()
        {

            string dDate = DateTime.Today.ToString("yyyy-MM-dd");
            frm.data_access();
            MySqlConnection mysqlConnection = new MySqlConnection("Database='" + Form1.server_db_name + "';Port=3306;Data Source='" + Form1.server_db_host + "';User Id='" + Form1.server_user_name + "';Password='" + Form1.server_db_password + "';SslMode=Required;Convert Zero Datetime=True; " + " Connect Timeout=60");
            {
                  using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
               {
                    conn.Close();
                conn.Open();

                    mysqlConnection.Close();
                mysqlConnection.Open();
                int uid = frm.getuserid;

                // The subquery takes the latest login across all users, so a row comes back only
                // if that latest login belongs to this user; otherwise Rows[0] below throws.
                using (SQLiteCommand cmdd = new SQLiteCommand("select login_time,logout_time from login_track where login_id=(SELECT max(login_id) from login_track) and user_id=@user_id", conn))
                    {
                    cmdd.Parameters.AddWithValue("@user_id", uid.ToString());
                    DataTable dattt = new DataTable();
                    SQLiteDataAdapter dattta = new SQLiteDataAdapter(cmdd);
                    dattta.Fill(dattt);

                    MySqlCommand cmd_io = mysqlConnection.CreateCommand();
                    cmd_io.CommandType = System.Data.CommandType.Text;
                    // The server keeps one bill table per outlet, named by appending
                    // Form1.global_outno to product_billdetail.
                    cmd_io.CommandText = "SELECT bill_id,total_paid_amount from product_billdetail"+Form1.global_outno+" where invoice_time BETWEEN @login_time and @logout_time and invoice_date=@invoice_date and user_id=@user_id";
                    cmd_io.Parameters.AddWithValue("@login_time", dattt.Rows[0][0].ToString());
                    cmd_io.Parameters.AddWithValue("@logout_time", dattt.Rows[0][1].ToString());
                    cmd_io.Parameters.AddWithValue("@invoice_date", dDate);
                    cmd_io.Parameters.AddWithValue("@user_id", uid.ToString());
                    cmd_io.ExecuteNonQuery();
                    DataTable data_io = new DataTable();

                    MySqlDataAdapter dat_io = new MySqlDataAdapter(cmd_io);

                    dat_io.Fill(data_io);

                    StringBuilder builder = new StringBuilder();
                    for (int r = 0; r < data_io.Rows.Count; r++)

                    {
                        // Bill id and amount are appended with no separator, so entries run
                        // together in the message.
                        builder.Append(data_io.Rows[r][0].ToString()  + data_io.Rows[r][1].ToString());

                    }
                    MessageBox.Show(builder.ToString());

                    using (SQLiteCommand cmd_io_sqlite = conn.CreateCommand())

                    {
                        cmd_io_sqlite.CommandType = CommandType.Text;
                        // Same filter against the local table, so the two message boxes can be
                        // compared.
                        cmd_io_sqlite.CommandText = "SELECT bill_id,total_paid_amount from product_billdetail where invoice_time BETWEEN @login_time and @logout_time and invoice_date=@invoice_date and user_id=@user_id";
                        cmd_io_sqlite.Parameters.AddWithValue("@login_time", dattt.Rows[0][0].ToString());
                        cmd_io_sqlite.Parameters.AddWithValue("@logout_time", dattt.Rows[0][1].ToString());
                        cmd_io_sqlite.Parameters.AddWithValue("@invoice_date", dDate);
                        cmd_io_sqlite.Parameters.AddWithValue("@user_id", uid.ToString());
                        cmd_io_sqlite.ExecuteNonQuery();
                        DataTable data_io_sqlite = new DataTable();

                        SQLiteDataAdapter dat_io_sqlite = new SQLiteDataAdapter(cmd_io_sqlite);

                        dat_io_sqlite.Fill(data_io_sqlite);

                        StringBuilder builder_sqlite = new StringBuilder();
                        for (int r = 0; r < data_io_sqlite.Rows.Count; r++)

                        {
                            builder_sqlite.Append(data_io_sqlite.Rows[r][0].ToString() + data_io_sqlite.Rows[r][1].ToString());

                        }
                        MessageBox.Show(builder_sqlite.ToString());

                    }


               }
                }
    }
        }

    }
}
