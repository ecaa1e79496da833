/*
 * Fetches SMS message settings from a remote service and stores them in shared static fields. It
 * runs only when a network is up and a ping to the configured internet_check_host succeeds. It
 * reads the SMS_LINK value from the inherited JSON setting list and posts an empty JSON body to
 * that link with the branch name appended. Each returned item is mapped by message_id onto link,
 * mobile-number and branch fields of Class1 and Advance_Credit_Order.Class1. Class1.sms_details
 * becomes 1 once a response is read or when no link is configured; if the network check fails,
 * nothing is changed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data;
using System.Net.NetworkInformation;
using MySql.Data;
using System.IO;
using System.Data.SQLite;
using Newtonsoft.Json;
using PointOfSales.functions1;
using System.ServiceProcess;

namespace PointOfSales.functions1
{
    /// <summary>
    /// Derives from Form1 so that setting_list and getbranchname can be read as inherited members.
    /// </summary>
    class sms_data_load:Form1
    {
        /// <summary>
        /// Results are reported only through static fields, not a return value. Only WebException
        /// is caught, and silently; exceptions from the ping, the JSON parsing or the configuration
        /// lookup reach the caller.
        /// </summary>
        public  void sms_details()
        { 
            try {
                // The && short-circuits, so the ping is sent only when a network interface is
                // reported available.
                if (NetworkInterface.GetIsNetworkAvailable() && new Ping().Send(System.Configuration.ConfigurationManager.AppSettings["internet_check_host"]).Status == IPStatus.Success)
                {
                        string sms_link = "";
                        // Each SMS_LINK entry overwrites the previous one, so the last match in
                        // the list wins. With no match, sms_link stays empty and the final else
                        // branch runs.
                        List<Settings> table_objects2 = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                        foreach (Settings c in table_objects2)
                        {
                            if (c.setting_name.ToString() == "SMS_LINK")
                            {
                                sms_link = c.setting_type;
                                Class1.sms_link = c.setting_type;
                            }
                        }

                    // The Ssl3 assignment is replaced on the next line. ServicePointManager
                    // settings are process-wide, so TLS 1.0, 1.1 and 1.2 apply to this request and
                    // to every later request in the process.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    HttpWebRequest httpWebRequest;
                    String result;
                    result = "";
                    // result is still empty here, so the POST has a zero-length body and
                    // ContentLength is 0. The only caller-specific data sent is the branch name
                    // appended to the URL.
                    if (sms_link != "")
                    {
                        String url = "";
                        url = sms_link + getbranchname;
                        httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                        httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                        httpWebRequest.Method = "POST";
                        httpWebRequest.ContentType = "application/json";
                        Byte[] bt = Encoding.UTF8.GetBytes(result);
                        httpWebRequest.ContentLength = bt.Length;
                        using (Stream stream = httpWebRequest.GetRequestStream())
                        {
                            stream.Write(bt, 0, bt.Length);
                        }
                        using (WebResponse response = httpWebRequest.GetResponse())
                        {
                            using (Stream stream = response.GetResponseStream())
                            {
                                StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
                                string responseText = sr.ReadToEnd();
                                // The literal text "null" means there are no items. sms_details
                                // becomes 1 in both branches, so it records that a response was
                                // read, not whether it had content.
                                if (responseText.ToString() == "null")
                                {
                                    Class1.sms_details = 1;
                                }
                                else
                                {
                                    Class1.sms_details = 1;
                                }
                                if (responseText.ToString() != "null")
                                {
                                    // Items are matched by message_id 4 to 10, and any other id is
                                    // ignored. Several ids write branch, branch_title and
                                    // branch_location, so the last matching item in the list
                                    // decides their final values.
                                    List<Item> table_objects = JsonConvert.DeserializeObject<List<Item>>(responseText);
                                    foreach (Item item in table_objects)
                                    {
                                        if (item.message_id == 4)
                                        {
                                            Class1.counterbill_cust_sms_link = item.message_url;

                                        }
                                        // Ids 5, 6 and 10 store a mobile number alongside the
                                        // link; ids 4, 7 and 9 store only links.
                                        if (item.message_id == 5)
                                        {
                                            Class1.custDetails_empty_intimation_link = item.message_url;
                                            Class1.custDetails_empty_intimation_num = item.mobile;
                                            Class1.branch = item.branch;
                                            Class1.branch_title = item.branch_title;
                                        }
                                        if (item.message_id == 6)
                                        {
                                            Class1.qty_decimal_intimation_link = item.message_url;
                                            Class1.qty_decimal_intimation_num = item.mobile;
                                            Class1.branch = item.branch;
                                            Class1.branch_title = item.branch_title;
                                        }
                                        // Id 9 writes the same message_url into both classes, as
                                        // the advance-order placement link and the counter
                                        // advance-order customer link.
                                        if (item.message_id == 9)
                                        {

                                            Advance_Credit_Order.Class1.branch_title = item.branch_title;
                                            Advance_Credit_Order.Class1.advanceOrder_place_msg_link = item.message_url;
                                            Advance_Credit_Order.Class1.branch_title = item.branch_title;
                                            Advance_Credit_Order.Class1.branch_location = item.branch_location;
                                            Advance_Credit_Order.Class1.branch = item.branch;

                                            Class1.counter_advanceOrder_cust_sms_link = item.message_url;
                                            Class1.branch_location = item.branch_location;
                                            Class1.branch = item.branch;
                                            Class1.branch_title = item.branch_title;
                                        }
                                        // Id 8 updates only Advance_Credit_Order.Class1 and leaves
                                        // Class1's branch fields untouched.
                                        if (item.message_id == 8)
                                        {
                                            Advance_Credit_Order.Class1.advanceOrder_edit_intimation_link = item.message_url;
                                            Advance_Credit_Order.Class1.advanceOrder_edit_intimation_num = item.mobile;
                                            Advance_Credit_Order.Class1.branch_title = item.branch_title;
                                            Advance_Credit_Order.Class1.branch_location = item.branch_location;
                                            Advance_Credit_Order.Class1.branch = item.branch;
                                        }
                                        // Id 7 stores its URL both as the counter delivery link
                                        // and as the advance-order invoice link.
                                        if (item.message_id == 7)
                                        {
                                            Class1.counter_advanceOrder_dlvr_cust_sms_link = item.message_url;
                                            Class1.branch_location = item.branch_location;
                                            Class1.branch = item.branch;
                                            Class1.branch_title = item.branch_title;

                                            Advance_Credit_Order.Class1.advanceOrder_invoice_msg_link = item.message_url;
                                            Advance_Credit_Order.Class1.branch_title = item.branch_title;
                                            Advance_Credit_Order.Class1.branch_location = item.branch_location;
                                            Advance_Credit_Order.Class1.branch = item.branch;
                                        }
                                        if (item.message_id == 10)
                                        {
                                            Class1.counter_logout_sms_link = item.message_url;
                                            Class1.counter_logout_sms_num = item.mobile;
                                            Class1.branch_location = item.branch_location;
                                            Class1.branch = item.branch;
                                            Class1.branch_title = item.branch_title;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // With no SMS link configured, the flag is still set to 1, even though no
                        // request was made.
                        Class1.sms_details = 1;
                    }
                }
            }
            catch (WebException)
            {

            }
        }
    }
}
