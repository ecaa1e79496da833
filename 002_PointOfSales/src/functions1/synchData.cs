/*
 * Copies rows that the point-of-sale terminal keeps in its local SQLite database up to a MySQL
 * server, for bill headers, payments and the products on each bill. Each public method takes the
 * lock on this instance, calls the inherited data_access() to load the server settings, opens both
 * connections and selects the local rows whose status column marks them unsent. It maps those rows
 * to objects and, for each one, updates the matching server row or inserts a new one. It then
 * rewrites the status on both sides, which decides whether later runs select that row again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.Data.SQLite;
using System.Configuration;

namespace PointOfSales.functions1
{
    /// <summary>
    /// This class inherits from Form1. server_db_name, server_db_host, server_user_name,
    /// server_db_password and global_outno all come from that base and are read only after
    /// data_access() has run.
    /// </summary>
    class synchData : Form1
    {
        /// <summary>
        /// Looked up once, when the instance is built, from the application's open forms by the
        /// name "Form1". The collection's string indexer returns null when no form has that name,
        /// so the cast then yields null rather than throwing.
        /// </summary>
        private Form1 frm = (Form1)System.Windows.Forms.Application.OpenForms["Form1"];
        /// <summary>
        /// Bill headers read from the local table by bill_details_synch. The whole list is replaced
        /// on every run of that method, so nothing from an earlier run carries into the next.
        /// </summary>
        List<bill_details> users = new List<bill_details>();
        /// <summary>
        /// Payment rows read by paymentdetails_synch, replaced in full on each run of that method.
        /// </summary>
        List<Sales> sales = new List<Sales>();
        /// <summary>
        /// Billed product rows read by bill_products_synch, replaced in full on each run of that
        /// method.
        /// </summary>
        List<Items> items = new List<Items>();
        
        /// <summary>
        /// Pushes bill headers whose local sync_status is pending, Waiting or Hold to the server's
        /// product_billdetail table, matched on bill_id. After writing a bill it also writes the
        /// customer phone record when a phone is present. It then moves sync_status by the bill's
        /// status: closed becomes synched on both sides and drops out of later runs, while pending
        /// or Holded becomes Waiting. The local query selects Waiting again, so such a bill is
        /// resent on every run until it is closed.
        /// </summary>
        public void bill_details_synch()
        {
            // All three methods lock this same instance, so on one object at most one of them runs
            // at a time and a second caller blocks until the first returns. Separate synchData
            // instances do not block each other.
            lock (this)
            {
                // Only TimeoutException is handled at this level. Errors from data_access, the
                // config lookup, opening either connection, the local Fill or the row mapping are
                // raised before the inner try, so they pass out of the method to the caller.
                try
                {
                    // Called before the connection string is built, because the string below
                    // copies the inherited server fields as they stand at this moment. A later
                    // change to those fields does not affect this connection.
                    data_access();
                    // Port 3306 is fixed and SSL is required, so a server that does not offer SSL
                    // refuses the connection. Convert Zero Datetime makes all-zero MySQL dates
                    // read as DateTime.MinValue instead of failing, and Connect Timeout=20 limits
                    // the wait for a connection to twenty seconds. Each value is wrapped in single
                    // quotes inside the string.
                    MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "';Port=3306;Data Source='" + server_db_host + "';User Id='" + server_user_name + "';Password='" + server_db_password + "';SslMode=Required;Convert Zero Datetime=True; Connect Timeout=20");
                    // The local database comes from the application config entry named
                    // localdatabase. If that entry is absent, the collection returns null and
                    // reading ConnectionString throws, which the outer catch does not handle. The
                    // using block disposes the SQLite connection when control leaves it, with or
                    // without an exception.
                    using (var localconn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        // Both connections were created just above and have never been opened, so
                        // these Close calls have nothing to close and change nothing before the
                        // Open calls that follow.
                        conn.Close();
                        localconn.Close();
                        // Opens the server connection first, then the local one. Both opens sit
                        // outside the inner try, so an unreachable server ends the whole run here,
                        // before any local row is read.
                        conn.Open(); localconn.Open();
                        // Selects every local bill whose sync_status is pending, Waiting or Hold.
                        // The status steps below write Waiting back into this same column, so a
                        // bill set to Waiting is picked up again on the next call.
                        using (SQLiteCommand localselect = new SQLiteCommand("select * from product_billdetail  where sync_status='pending' or sync_status='Waiting' or sync_status='Hold'", localconn))
                        using (DataTable dtbl = new DataTable())
                        using (SQLiteDataAdapter sda = new SQLiteDataAdapter(localselect))
                        {
                            // Loads all selected rows into memory at once. With no rows, the list
                            // below is empty and the loop does nothing, but both connections are
                            // still opened and closed.
                            sda.Fill(dtbl);
                            // Builds one bill_details per row. Numeric columns go through Convert,
                            // so a NULL there (DBNull) throws InvalidCastException and non-numeric
                            // text throws FormatException. Both happen before the inner try and
                            // leave the method. Text columns use ToString, which turns NULL into
                            // an empty string, and the "0"/"" checks below treat that as no value.
                            users = dtbl.Rows.Cast<DataRow>().Select(row => new bill_details()
                            {
                                bill_id = Convert.ToInt32(row["bill_id"]),
                                bno = Convert.ToInt32(row["bno"]),
                                bill_no = row["bill_no"].ToString(),
                                bill_date = row["bill_date"].ToString(),
                                bill_time = row["bill_time"].ToString(),
                                in_no = Convert.ToInt32(row["in_no"]),
                                invoice_no = row["invoice_no"].ToString(),
                                invoice_date = row["invoice_date"].ToString(),
                                invoice_time = row["invoice_time"].ToString(),
                                edit_date = row["edit_date"].ToString(),
                                edit_time = row["edit_time"].ToString(),
                                cust_name = row["cust_name"].ToString(),
                                cust_phone = row["cust_phone"].ToString(),
                                cust_gst = row["cust_gst"].ToString(),
                                cust_address=row["cust_address"].ToString(),
                                album_no = row["album_no"].ToString(),
                                shape = row["shape"].ToString(),
                                remarks = row["remarks"].ToString(),
                                ord_taken_by = row["ord_taken_by"].ToString(),
                                ord_edited_by = row["ord_edited_by"].ToString(),
                                total_basic_price = Convert.ToDouble(row["total_basic_price"]),
                                disc_total_amt = Convert.ToDouble(row["disc_total_amt"]),
                                basic_aft_disc = Convert.ToDouble(row["basic_aft_disc"]),
                                tax_aft_disc = Convert.ToDouble(row["tax_aft_disc"]),
                                disc_given_by = row["disc_given_by"].ToString(),
                                disc_given_to = row["disc_given_to"].ToString(),
                                total_amount = Convert.ToDouble(row["total_amount"]),
                                advance_amount = Convert.ToDouble(row["advance_amount"]),
                                paid_amt = Convert.ToDouble(row["paid_amt"]),
                                balance_amount = Convert.ToDouble(row["balance_amount"]),
                                total_paid_amount = Convert.ToDouble(row["total_paid_amount"]),
                                refunded_amt = Convert.ToDouble(row["refunded_amt"]),
                                mop = row["mop"].ToString(),
                                final_mop = row["final_mop"].ToString(),
                                multi_paytm = Convert.ToDouble(row["multi_paytm"]),
                                multi_card = Convert.ToDouble(row["multi_card"]),
                                multi_cash = Convert.ToDouble(row["multi_cash"]),
                                multi_phonepay = Convert.ToDouble(row["multi_phonepay"]),
                                nc_cust_name = row["nc_cust_name"].ToString(),
                                nc_cust_phone = row["nc_cust_phone"].ToString(),
                                nc_approved_by = row["nc_approved_by"].ToString(),
                                cheque_no = row["cheque_no"].ToString(),
                                cheque_date = row["cheque_date"].ToString(),
                                cheque_bank = row["cheque_bank"].ToString(),
                                neft_trans_no = row["neft_trans_no"].ToString(),
                                neft_date = row["neft_date"].ToString(),
                                neft_amount = Convert.ToDouble(row["neft_amount"]),
                                credit_cust_name = row["credit_cust_name"].ToString(),
                                credit_cust_phone = row["credit_cust_phone"].ToString(),
                                delivery_date = row["delivery_date"].ToString(),
                                delivery_time = row["delivery_time"].ToString(),
                                delivery_day = row["delivery_day"].ToString(),
                                delivery_mode = row["delivery_mode"].ToString(),
                                picked_up_name = row["picked_up_name"].ToString(),
                                picked_up_id = row["picked_up_id"].ToString(),
                                msg = row["msg"].ToString(),
                                ord_remarks = row["ord_remarks"].ToString(),
                                cancelled_date = row["cancelled_date"].ToString(),
                                refunded_date = row["refunded_date"].ToString(),
                                status = row["status"].ToString(),
                                stlmnt_status = row["stlmnt_status"].ToString(),
                                stlmnt_date = row["stlmnt_date"].ToString(),
                                branch = row["branch"].ToString(),
                                re_print = Convert.ToDouble(row["re_print"]),
                                sync_status = row["sync_status"].ToString(),
                                user_id= row["user_id"].ToString(),
                                order_type= row["order_type"].ToString()
                            }).ToList();
                            // Guards the JSON step and the loop. Anything thrown outside the
                            // per-bill handler, such as by the JSON step or by writing the error
                            // log itself, is swallowed by the catch blocks below with no log
                            // entry. The finally disposes the server connection whatever happens.
                            try
                            {
                                // Serializes the list and reads it back, so the loop below works
                                // on a fresh list of new bill_details objects with the same public
                                // values. The loop does not change users itself.
                                var json_as = JsonConvert.SerializeObject(users);
                                List<bill_details> con = JsonConvert.DeserializeObject<List<bill_details>>(json_as);

                                // Handles one bill at a time: look it up on the server, update or
                                // insert it, write the customer phone record, then set
                                // sync_status. No transaction is opened, so statements that
                                // already ran for a bill stay on the server when a later statement
                                // for that bill throws.
                                foreach (var map in con)
                                {
                                    try
                                    {
                                    // The stamps are taken fresh for each bill from the local
                                    // clock, so bills in one run can carry different times. The
                                    // date is year, month and day joined by dashes.
                                    string synch_date = DateTime.Now.ToString("yyyy-MM-dd");
                                    // Twelve-hour time with the culture's AM/PM designator. For
                                    // example, 14:05 becomes "02:05 PM" under an English culture.
                                    string synch_time = DateTime.Now.ToString("hh:mm tt");
                                    // The lookup, the write and the status changes for a bill all
                                    // run on the one server connection opened above.
                                    MySqlCommand check = conn.CreateCommand();
                                    check.CommandType = CommandType.Text;
                                    // Looks for the bill by bill_id in the table named
                                    // product_billdetail followed by global_outno; with a
                                    // global_outno of 3, that table would be product_billdetail3.
                                    // bill_id is an int, so the quoted value holds only digits and
                                    // a possible minus sign.
                                    check.CommandText = "SELECT * FROM product_billdetail" + global_outno + "  where bill_id='" + map.bill_id.ToString() + "'";
                                    DataTable da_te = new DataTable();
                                    // The adapter runs the query on the server connection that is
                                    // already open and copies any matching rows into da_te.
                                    MySqlDataAdapter create = new MySqlDataAdapter(check);
                                    create.Fill(da_te);
                                    // Any match, even more than one, takes the update path, and
                                    // the update's where clause then changes every server row with
                                    // this bill_id. No match inserts a new row.
                                    if (da_te.Rows.Count > 0)
                                    {
                                        // Update path: the server already has this bill.
                                        MySqlCommand cmd = conn.CreateCommand();
                                        cmd.CommandType = CommandType.Text;
                                        // Overwrites every synced column from the local copy,
                                        // including bill_id with its own value, plus the
                                        // synch_date, synch_time and datetime columns computed
                                        // here. The column set matches the insert below, so a
                                        // column added to one statement belongs in the other as
                                        // well.
                                        cmd.CommandText = "update product_billdetail" + global_outno + " set bill_id=@bill_id, bno=@bno, bill_no=@bill_no, bill_date=@bill_date, bill_time=@bill_time, in_no=@in_no, invoice_no=@invoice_no, invoice_date=@invoice_date, invoice_time=@invoice_time, edit_date=@edit_date, edit_time=@edit_time, cust_name=@cust_name, cust_phone=@cust_phone, cust_gst=@cust_gst,cust_address=@cust_address ,album_no=@album_no, shape=@shape, remarks=@remarks, ord_taken_by=@ord_taken_by, ord_edited_by=@ord_edited_by, total_basic_price=@total_basic_price, disc_total_amt=@disc_total_amt, basic_aft_disc=@basic_aft_disc, tax_aft_disc=@tax_aft_disc, disc_given_by=@disc_given_by, disc_given_to=@disc_given_to, total_amount=@total_amount, advance_amount=@advance_amount, balance_amount=@balance_amount, paid_amt=@paid_amt, total_paid_amount=@total_paid_amount, refunded_amt=@refunded_amt, mop=@mop, final_mop=@final_mop, multi_paytm=@multi_paytm, multi_card=@multi_card, multi_cash=@multi_cash, multi_phonepay=@multi_phonepay, nc_cust_name=@nc_cust_name, nc_cust_phone=@nc_cust_phone, nc_approved_by=@nc_approved_by, cheque_no=@cheque_no, cheque_date=@cheque_date, cheque_bank=@cheque_bank, neft_trans_no=@neft_trans_no, neft_date=@neft_date, neft_amount=@neft_amount, credit_cust_name=@credit_cust_name, credit_cust_phone=@credit_cust_phone, delivery_date=@delivery_date, delivery_time=@delivery_time, delivery_day=@delivery_day, delivery_mode=@delivery_mode, picked_up_name=@picked_up_name, picked_up_id=@picked_up_id, msg=@msg, ord_remarks=@ord_remarks, cancelled_date=@cancelled_date, refunded_date=@refunded_date, status=@status, stlmnt_status=@stlmnt_status, stlmnt_date=@stlmnt_date, branch=@branch, re_print=@re_print, sync_status=@sync_status, user_id=@user_id,order_type=@order_type,synch_date=@synch_date ,synch_time=@synch_time,datetime=@datetime where bill_id=@bill_id";
                                        // bill_id, bno and in_no are sent as Int32 and the amounts
                                        // as Double. Dates and times stay as the text read from
                                        // SQLite.
                                        cmd.Parameters.Add("@bill_id", MySqlDbType.Int32).Value = map.bill_id;
                                        cmd.Parameters.Add("@bno", MySqlDbType.Int32).Value = map.bno;
                                        cmd.Parameters.Add("@bill_no", MySqlDbType.VarChar).Value = map.bill_no;
                                        cmd.Parameters.Add("@bill_date", MySqlDbType.VarChar).Value = map.bill_date;
                                        cmd.Parameters.Add("@bill_time", MySqlDbType.VarChar).Value = map.bill_time;
                                        cmd.Parameters.Add("@in_no", MySqlDbType.Int32).Value = map.in_no;
                                        cmd.Parameters.Add("@invoice_no", MySqlDbType.VarChar).Value = map.invoice_no;
                                        cmd.Parameters.Add("@invoice_date", MySqlDbType.VarChar).Value = map.invoice_date;
                                        cmd.Parameters.Add("@invoice_time", MySqlDbType.VarChar).Value = map.invoice_time;
                                        cmd.Parameters.Add("@edit_date", MySqlDbType.VarChar).Value = map.edit_date;
                                        cmd.Parameters.Add("@edit_time", MySqlDbType.VarChar).Value = map.edit_time;
                                        cmd.Parameters.Add("@cust_name", MySqlDbType.VarChar).Value = map.cust_name;
                                        cmd.Parameters.Add("@cust_phone", MySqlDbType.VarChar).Value = map.cust_phone;
                                        cmd.Parameters.Add("@cust_gst", MySqlDbType.VarChar).Value = map.cust_gst;
                                        cmd.Parameters.Add("@cust_address", MySqlDbType.VarChar).Value = map.cust_address;
                                        cmd.Parameters.Add("@album_no", MySqlDbType.VarChar).Value = map.album_no;
                                        cmd.Parameters.Add("@shape", MySqlDbType.VarChar).Value = map.shape;
                                        cmd.Parameters.Add("@remarks", MySqlDbType.VarChar).Value = map.remarks;
                                        cmd.Parameters.Add("@ord_taken_by", MySqlDbType.VarChar).Value = map.ord_taken_by;
                                        cmd.Parameters.Add("@ord_edited_by", MySqlDbType.VarChar).Value = map.ord_edited_by;
                                        cmd.Parameters.Add("@total_basic_price", MySqlDbType.Double).Value = map.total_basic_price;
                                        cmd.Parameters.Add("@disc_total_amt", MySqlDbType.Double).Value = map.disc_total_amt;
                                        cmd.Parameters.Add("@basic_aft_disc", MySqlDbType.Double).Value = map.basic_aft_disc;
                                        cmd.Parameters.Add("@tax_aft_disc", MySqlDbType.Double).Value = map.tax_aft_disc;
                                        cmd.Parameters.Add("@disc_given_by", MySqlDbType.VarChar).Value = map.disc_given_by;
                                        cmd.Parameters.Add("@disc_given_to", MySqlDbType.VarChar).Value = map.disc_given_to;
                                        cmd.Parameters.Add("@total_amount", MySqlDbType.Double).Value = map.total_amount;
                                        cmd.Parameters.Add("@advance_amount", MySqlDbType.Double).Value = map.advance_amount;
                                        cmd.Parameters.Add("@balance_amount", MySqlDbType.Double).Value = map.balance_amount;
                                        cmd.Parameters.Add("@paid_amt", MySqlDbType.Double).Value = map.paid_amt;
                                        cmd.Parameters.Add("@total_paid_amount", MySqlDbType.Double).Value = map.total_paid_amount;
                                        cmd.Parameters.Add("@refunded_amt", MySqlDbType.Double).Value = map.refunded_amt;
                                        cmd.Parameters.Add("@mop", MySqlDbType.VarChar).Value = map.mop;
                                        cmd.Parameters.Add("@final_mop", MySqlDbType.VarChar).Value = map.final_mop;
                                        cmd.Parameters.Add("@multi_paytm", MySqlDbType.Double).Value = map.multi_paytm;
                                        cmd.Parameters.Add("@multi_card", MySqlDbType.Double).Value = map.multi_card;
                                        cmd.Parameters.Add("@multi_cash", MySqlDbType.Double).Value = map.multi_cash;
                                        cmd.Parameters.Add("@multi_phonepay", MySqlDbType.Double).Value = map.multi_phonepay;
                                        cmd.Parameters.Add("@nc_cust_name", MySqlDbType.VarChar).Value = map.nc_cust_name;
                                        cmd.Parameters.Add("@nc_cust_phone", MySqlDbType.VarChar).Value = map.nc_cust_phone;
                                        cmd.Parameters.Add("@nc_approved_by", MySqlDbType.VarChar).Value = map.nc_approved_by;
                                        cmd.Parameters.Add("@cheque_no", MySqlDbType.VarChar).Value = map.cheque_no;
                                        cmd.Parameters.Add("@cheque_date", MySqlDbType.VarChar).Value = map.cheque_date;
                                        cmd.Parameters.Add("@cheque_bank", MySqlDbType.VarChar).Value = map.cheque_bank;
                                        cmd.Parameters.Add("@neft_trans_no", MySqlDbType.VarChar).Value = map.neft_trans_no;
                                        cmd.Parameters.Add("@neft_date", MySqlDbType.VarChar).Value = map.neft_date;
                                        cmd.Parameters.Add("@neft_amount", MySqlDbType.Double).Value = map.neft_amount;
                                        cmd.Parameters.Add("@credit_cust_name", MySqlDbType.VarChar).Value = map.credit_cust_name;
                                        cmd.Parameters.Add("@credit_cust_phone", MySqlDbType.VarChar).Value = map.credit_cust_phone;
                                        cmd.Parameters.Add("@delivery_date", MySqlDbType.VarChar).Value = map.delivery_date;
                                        cmd.Parameters.Add("@delivery_time", MySqlDbType.VarChar).Value = map.delivery_time;
                                        cmd.Parameters.Add("@delivery_day", MySqlDbType.VarChar).Value = map.delivery_day;
                                        cmd.Parameters.Add("@delivery_mode", MySqlDbType.VarChar).Value = map.delivery_mode;
                                        cmd.Parameters.Add("@picked_up_name", MySqlDbType.VarChar).Value = map.picked_up_name;
                                        cmd.Parameters.Add("@picked_up_id", MySqlDbType.VarChar).Value = map.picked_up_id;
                                        cmd.Parameters.Add("@msg", MySqlDbType.VarChar).Value = map.msg;
                                        cmd.Parameters.Add("@ord_remarks", MySqlDbType.VarChar).Value = map.ord_remarks;
                                        cmd.Parameters.Add("@cancelled_date", MySqlDbType.VarChar).Value = map.cancelled_date;
                                        cmd.Parameters.Add("@refunded_date", MySqlDbType.VarChar).Value = map.refunded_date;
                                        cmd.Parameters.Add("@status", MySqlDbType.VarChar).Value = map.status;
                                        cmd.Parameters.Add("@stlmnt_status", MySqlDbType.VarChar).Value = map.stlmnt_status;
                                        cmd.Parameters.Add("@stlmnt_date", MySqlDbType.VarChar).Value = map.stlmnt_date;
                                        cmd.Parameters.Add("@branch", MySqlDbType.VarChar).Value = map.branch;
                                        cmd.Parameters.Add("@re_print", MySqlDbType.Double).Value = map.re_print;
                                        // Sends the local sync_status as read: pending, Waiting or
                                        // Hold. For closed, pending and Holded bills, the
                                        // statements further down overwrite it on the server
                                        // straight after.
                                        cmd.Parameters.Add("@sync_status", MySqlDbType.VarChar).Value = map.sync_status;
                                        cmd.Parameters.Add("@user_id", MySqlDbType.VarChar).Value = map.user_id;
                                        cmd.Parameters.Add("@order_type", MySqlDbType.VarChar).Value = map.order_type;
                                        // The server row gets the time of this run, not the bill's
                                        // own time. bill_date, bill_time and the invoice fields
                                        // carry those.
                                        cmd.Parameters.Add("@synch_date", MySqlDbType.VarChar).Value = synch_date;
                                        cmd.Parameters.Add("@synch_time", MySqlDbType.VarChar).Value = synch_time;
                                        // An invoice_time of "0" or empty counts as having no
                                        // time, and the datetime column then gets "0". Any other
                                        // text is parsed as a date or time, for example "2:30 PM"
                                        // becomes "14:30". Text that cannot be parsed also gets
                                        // "0".
                                        DateTime date18;
                                        if (map.invoice_time != "0" && map.invoice_time != "" && DateTime.TryParse(map.invoice_time, out date18))
                                        {
                                            // HH gives a 24-hour hour. TryParse uses the current
                                            // culture, so which invoice_time texts parse depends
                                            // on the machine's settings.
                                            cmd.Parameters.Add("@datetime", MySqlDbType.VarChar).Value = date18.ToString("HH:mm");
                                        }
                                        else
                                        {
                                            cmd.Parameters.Add("@datetime", MySqlDbType.VarChar).Value = "0";
                                        }
                                        // Runs the update without checking how many rows changed.
                                        // If the bill disappears from the server between the
                                        // lookup and here, the update changes nothing and the
                                        // steps below still run.
                                        cmd.ExecuteNonQuery();
                                        // A phone of "0" or empty skips the customer record
                                        // entirely. A NULL column counts as empty, because it was
                                        // read as an empty string.
                                        if (map.cust_phone != "0" && map.cust_phone != "")
                                        {
                                            MySqlCommand cmd111 = conn.CreateCommand();
                                            cmd111.CommandType = CommandType.Text;
                                            // Rewrites the customer record tied to this bill_id.
                                            // If the bill was first sent while it had no phone, no
                                            // such record was inserted, and this update matches no
                                            // row.
                                            cmd111.CommandText = "update customer_phone_deatils set customer_name=@customer_name,customer_mobile=@customer_mobile,gst_no=@gst_no,branch_name=@branch_name,bill_id=@bill_id where bill_id=@bill_id";
                                            cmd111.Parameters.Add("@customer_name", MySqlDbType.VarChar).Value = map.cust_name;
                                            cmd111.Parameters.Add("@customer_mobile", MySqlDbType.VarChar).Value = map.cust_phone;
                                            cmd111.Parameters.Add("@gst_no", MySqlDbType.VarChar).Value = map.cust_gst;
                                            cmd111.Parameters.Add("@branch_name", MySqlDbType.VarChar).Value = map.branch;
                                            // bill_id goes to this table as VarChar, unlike the
                                            // Int32 used for product_billdetail.
                                            cmd111.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                            cmd111.ExecuteNonQuery();
                                        }
                                        // This is an exact string match: only the text closed
                                        // marks the bill synched on both sides, after which the
                                        // local query no longer selects it.
                                        if (map.status.ToString() == "closed")
                                        {
                                            MySqlCommand cmd1 = conn.CreateCommand();
                                            cmd1.CommandType = CommandType.Text;
                                            // Updates the server first, then the local row. If the
                                            // local update then fails, the server says synched
                                            // while the local row keeps its old status. The bill
                                            // is then selected again and goes through the update
                                            // path on the next run.
                                            cmd1.CommandText = "update product_billdetail" + global_outno + " set sync_status ='synched' where bill_id = '" + map.bill_id.ToString() + "'";
                                            cmd1.ExecuteNonQuery();

                                            // The local table name has no global_outno suffix. The
                                            // same bill_id keys both sides.
                                            using (SQLiteCommand localcmd = new SQLiteCommand("update product_billdetail set sync_status ='synched' where bill_id = '" + map.bill_id.ToString() + "'", localconn))
                                            {
                                                localcmd.ExecuteNonQuery();
                                            }
                                        }
                                        // pending and Holded bills get Waiting on both sides, and
                                        // since the local query selects Waiting, the bill is sent
                                        // again on every later run. A status matching none of the
                                        // three values, such as cancelled, leaves sync_status
                                        // untouched on both sides. Its local value then stays
                                        // pending, Waiting or Hold, so that bill is re-sent as
                                        // well.
                                        if(map.status.ToString()== "pending" || map.status.ToString()== "Holded")
                                        {
                                            MySqlCommand cmd1 = conn.CreateCommand();
                                            cmd1.CommandType = CommandType.Text;
                                            cmd1.CommandText = "update product_billdetail" + global_outno + " set sync_status ='Waiting' where bill_id = '" + map.bill_id.ToString() + "'";
                                            cmd1.ExecuteNonQuery();

                                            using (SQLiteCommand localcmd = new SQLiteCommand("update product_billdetail set sync_status ='Waiting' where bill_id = '" + map.bill_id.ToString() + "'", localconn))
                                            {
                                                localcmd.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Insert path for a bill the server does not have yet.
                                        MySqlCommand cmd = conn.CreateCommand();
                                        cmd.CommandType = CommandType.Text;
                                        // The column list and parameter values match the update
                                        // above one for one, including the computed synch_date,
                                        // synch_time and datetime.
                                        cmd.CommandText = "insert into product_billdetail" + global_outno + " (bill_id, bno, bill_no, bill_date, bill_time, in_no, invoice_no, invoice_date, invoice_time, edit_date, edit_time, cust_name, cust_phone, cust_gst,cust_address, album_no, shape, remarks, ord_taken_by, ord_edited_by, total_basic_price, disc_total_amt, basic_aft_disc, tax_aft_disc, disc_given_by, disc_given_to, total_amount, advance_amount, balance_amount, paid_amt, total_paid_amount, refunded_amt, mop, final_mop, multi_paytm, multi_card, multi_cash, multi_phonepay, nc_cust_name, nc_cust_phone, nc_approved_by, cheque_no, cheque_date, cheque_bank, neft_trans_no, neft_date, neft_amount, credit_cust_name, credit_cust_phone, delivery_date, delivery_time, delivery_day, delivery_mode, picked_up_name, picked_up_id, msg, ord_remarks, cancelled_date, refunded_date, status, stlmnt_status, stlmnt_date, branch, re_print, sync_status, user_id,order_type,synch_date,synch_time,datetime) VALUES (@bill_id,@bno,@bill_no,@bill_date,@bill_time,@in_no,@invoice_no,@invoice_date,@invoice_time,@edit_date,@edit_time,@cust_name,@cust_phone,@cust_gst,@cust_address,@album_no,@shape,@remarks,@ord_taken_by,@ord_edited_by,@total_basic_price,@disc_total_amt,@basic_aft_disc,@tax_aft_disc,@disc_given_by,@disc_given_to,@total_amount,@advance_amount,@balance_amount,@paid_amt,@total_paid_amount,@refunded_amt,@mop,@final_mop,@multi_paytm,@multi_card,@multi_cash,@multi_phonepay,@nc_cust_name,@nc_cust_phone,@nc_approved_by,@cheque_no,@cheque_date,@cheque_bank,@neft_trans_no,@neft_date,@neft_amount,@credit_cust_name,@credit_cust_phone,@delivery_date,@delivery_time,@delivery_day,@delivery_mode,@picked_up_name,@picked_up_id,@msg,@ord_remarks,@cancelled_date,@refunded_date,@status,@stlmnt_status,@stlmnt_date,@branch,@re_print,@sync_status,@user_id,@order_type,@synch_date,@synch_time,@datetime)";
                                        cmd.Parameters.Add("@bill_id", MySqlDbType.Int32).Value = map.bill_id;
                                        cmd.Parameters.Add("@bno", MySqlDbType.Int32).Value = map.bno;
                                        cmd.Parameters.Add("@bill_no", MySqlDbType.VarChar).Value = map.bill_no;
                                        cmd.Parameters.Add("@bill_date", MySqlDbType.VarChar).Value = map.bill_date;
                                        cmd.Parameters.Add("@bill_time", MySqlDbType.VarChar).Value = map.bill_time;
                                        cmd.Parameters.Add("@in_no", MySqlDbType.Int32).Value = map.in_no;
                                        cmd.Parameters.Add("@invoice_no", MySqlDbType.VarChar).Value = map.invoice_no;
                                        cmd.Parameters.Add("@invoice_date", MySqlDbType.VarChar).Value = map.invoice_date;
                                        cmd.Parameters.Add("@invoice_time", MySqlDbType.VarChar).Value = map.invoice_time;
                                        cmd.Parameters.Add("@edit_date", MySqlDbType.VarChar).Value = map.edit_date;
                                        cmd.Parameters.Add("@edit_time", MySqlDbType.VarChar).Value = map.edit_time;
                                        cmd.Parameters.Add("@cust_name", MySqlDbType.VarChar).Value = map.cust_name;
                                        cmd.Parameters.Add("@cust_phone", MySqlDbType.VarChar).Value = map.cust_phone;
                                        cmd.Parameters.Add("@cust_gst", MySqlDbType.VarChar).Value = map.cust_gst;
                                        cmd.Parameters.Add("@cust_address", MySqlDbType.VarChar).Value = map.cust_address;
                                        cmd.Parameters.Add("@album_no", MySqlDbType.VarChar).Value = map.album_no;
                                        cmd.Parameters.Add("@shape", MySqlDbType.VarChar).Value = map.shape;
                                        cmd.Parameters.Add("@remarks", MySqlDbType.VarChar).Value = map.remarks;
                                        cmd.Parameters.Add("@ord_taken_by", MySqlDbType.VarChar).Value = map.ord_taken_by;
                                        cmd.Parameters.Add("@ord_edited_by", MySqlDbType.VarChar).Value = map.ord_edited_by;
                                        cmd.Parameters.Add("@total_basic_price", MySqlDbType.Double).Value = map.total_basic_price;
                                        cmd.Parameters.Add("@disc_total_amt", MySqlDbType.Double).Value = map.disc_total_amt;
                                        cmd.Parameters.Add("@basic_aft_disc", MySqlDbType.Double).Value = map.basic_aft_disc;
                                        cmd.Parameters.Add("@tax_aft_disc", MySqlDbType.Double).Value = map.tax_aft_disc;
                                        cmd.Parameters.Add("@disc_given_by", MySqlDbType.VarChar).Value = map.disc_given_by;
                                        cmd.Parameters.Add("@disc_given_to", MySqlDbType.VarChar).Value = map.disc_given_to;
                                        cmd.Parameters.Add("@total_amount", MySqlDbType.Double).Value = map.total_amount;
                                        cmd.Parameters.Add("@advance_amount", MySqlDbType.Double).Value = map.advance_amount;
                                        cmd.Parameters.Add("@balance_amount", MySqlDbType.Double).Value = map.balance_amount;
                                        cmd.Parameters.Add("@paid_amt", MySqlDbType.Double).Value = map.paid_amt;
                                        cmd.Parameters.Add("@total_paid_amount", MySqlDbType.Double).Value = map.total_paid_amount;
                                        cmd.Parameters.Add("@refunded_amt", MySqlDbType.Double).Value = map.refunded_amt;
                                        cmd.Parameters.Add("@mop", MySqlDbType.VarChar).Value = map.mop;
                                        cmd.Parameters.Add("@final_mop", MySqlDbType.VarChar).Value = map.final_mop;
                                        cmd.Parameters.Add("@multi_paytm", MySqlDbType.Double).Value = map.multi_paytm;
                                        cmd.Parameters.Add("@multi_card", MySqlDbType.Double).Value = map.multi_card;
                                        cmd.Parameters.Add("@multi_cash", MySqlDbType.Double).Value = map.multi_cash;
                                        cmd.Parameters.Add("@multi_phonepay", MySqlDbType.Double).Value = map.multi_phonepay;
                                        cmd.Parameters.Add("@nc_cust_name", MySqlDbType.VarChar).Value = map.nc_cust_name;
                                        cmd.Parameters.Add("@nc_cust_phone", MySqlDbType.VarChar).Value = map.nc_cust_phone;
                                        cmd.Parameters.Add("@nc_approved_by", MySqlDbType.VarChar).Value = map.nc_approved_by;
                                        cmd.Parameters.Add("@cheque_no", MySqlDbType.VarChar).Value = map.cheque_no;
                                        cmd.Parameters.Add("@cheque_date", MySqlDbType.VarChar).Value = map.cheque_date;
                                        cmd.Parameters.Add("@cheque_bank", MySqlDbType.VarChar).Value = map.cheque_bank;
                                        cmd.Parameters.Add("@neft_trans_no", MySqlDbType.VarChar).Value = map.neft_trans_no;
                                        cmd.Parameters.Add("@neft_date", MySqlDbType.VarChar).Value = map.neft_date;
                                        cmd.Parameters.Add("@neft_amount", MySqlDbType.Double).Value = map.neft_amount;
                                        cmd.Parameters.Add("@credit_cust_name", MySqlDbType.VarChar).Value = map.credit_cust_name;
                                        cmd.Parameters.Add("@credit_cust_phone", MySqlDbType.VarChar).Value = map.credit_cust_phone;
                                        cmd.Parameters.Add("@delivery_date", MySqlDbType.VarChar).Value = map.delivery_date;
                                        cmd.Parameters.Add("@delivery_time", MySqlDbType.VarChar).Value = map.delivery_time;
                                        cmd.Parameters.Add("@delivery_day", MySqlDbType.VarChar).Value = map.delivery_day;
                                        cmd.Parameters.Add("@delivery_mode", MySqlDbType.VarChar).Value = map.delivery_mode;
                                        cmd.Parameters.Add("@picked_up_name", MySqlDbType.VarChar).Value = map.picked_up_name;
                                        cmd.Parameters.Add("@picked_up_id", MySqlDbType.VarChar).Value = map.picked_up_id;
                                        cmd.Parameters.Add("@msg", MySqlDbType.VarChar).Value = map.msg;
                                        cmd.Parameters.Add("@ord_remarks", MySqlDbType.VarChar).Value = map.ord_remarks;
                                        cmd.Parameters.Add("@cancelled_date", MySqlDbType.VarChar).Value = map.cancelled_date;
                                        cmd.Parameters.Add("@refunded_date", MySqlDbType.VarChar).Value = map.refunded_date;
                                        cmd.Parameters.Add("@status", MySqlDbType.VarChar).Value = map.status;
                                        cmd.Parameters.Add("@stlmnt_status", MySqlDbType.VarChar).Value = map.stlmnt_status;
                                        cmd.Parameters.Add("@stlmnt_date", MySqlDbType.VarChar).Value = map.stlmnt_date;
                                        cmd.Parameters.Add("@branch", MySqlDbType.VarChar).Value = map.branch;
                                        cmd.Parameters.Add("@re_print", MySqlDbType.Double).Value = map.re_print;
                                        // As in the update, the server first receives the local
                                        // sync_status, and the status steps after the customer
                                        // insert may replace it.
                                        cmd.Parameters.Add("@sync_status", MySqlDbType.VarChar).Value = map.sync_status;
                                        cmd.Parameters.Add("@user_id", MySqlDbType.VarChar).Value = map.user_id;
                                        cmd.Parameters.Add("@order_type", MySqlDbType.VarChar).Value = map.order_type;
                                        cmd.Parameters.Add("@synch_date", MySqlDbType.VarChar).Value = synch_date;
                                        cmd.Parameters.Add("@synch_time", MySqlDbType.VarChar).Value = synch_time;
                                        // Same rule as the update branch: "0" or empty stores "0",
                                        // otherwise the parsed time is stored in 24-hour form such
                                        // as "14:30". An unparseable value also stores "0".
                                        DateTime date18;
                                        if (map.invoice_time != "0" && map.invoice_time!="" && DateTime.TryParse(map.invoice_time, out date18))
                                        {
                                            cmd.Parameters.Add("@datetime", MySqlDbType.VarChar).Value = date18.ToString("HH:mm");
                                        }
                                        else
                                        {
                                            cmd.Parameters.Add("@datetime", MySqlDbType.VarChar).Value = "0";
                                        }
                                        // If this insert throws, the per-bill catch logs it and no
                                        // customer or status write runs. The local row keeps its
                                        // status, so the bill is tried again on the next run.
                                        cmd.ExecuteNonQuery();
                                        // Same phone rule as the update path: "0" or empty means
                                        // no customer record.
                                        if (map.cust_phone != "0" && map.cust_phone != "")
                                        {
                                            MySqlCommand cmd111 = conn.CreateCommand();
                                            cmd111.CommandType = CommandType.Text;
                                            // A customer record is added only on the insert path.
                                            // Later runs for the same bill reach the update path,
                                            // which changes that record instead of adding another.
                                            cmd111.CommandText = "insert into customer_phone_deatils(customer_name,customer_mobile,gst_no,branch_name,bill_id) values (@customer_name,@customer_mobile,@gst_no,@branch_name,@bill_id)";
                                            cmd111.Parameters.Add("@customer_name", MySqlDbType.VarChar).Value = map.cust_name;
                                            cmd111.Parameters.Add("@customer_mobile", MySqlDbType.VarChar).Value = map.cust_phone;
                                            cmd111.Parameters.Add("@gst_no", MySqlDbType.VarChar).Value = map.cust_gst;
                                            cmd111.Parameters.Add("@branch_name", MySqlDbType.VarChar).Value = map.branch;
                                            cmd111.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                            cmd111.ExecuteNonQuery();
                                        }
                                        // Same closed handling as the update path, so a bill that
                                        // is already closed before its first send is inserted and
                                        // marked synched in one run.
                                        if (map.status.ToString() == "closed")
                                        {
                                            MySqlCommand cmd1 = conn.CreateCommand();
                                            cmd1.CommandType = CommandType.Text;
                                            cmd1.CommandText = "update product_billdetail" + global_outno + " set sync_status ='synched' where bill_id = '" + map.bill_id.ToString() + "'";
                                            cmd1.ExecuteNonQuery();

                                            using (SQLiteCommand localcmd = new SQLiteCommand("update product_billdetail set sync_status ='synched' where bill_id = '" + map.bill_id.ToString() + "'", localconn))
                                            {
                                                localcmd.ExecuteNonQuery();
                                            }
                                        }
                                        // Same Waiting handling as the update path. After this,
                                        // the next run finds the bill on the server and takes the
                                        // update path.
                                        if (map.status.ToString() == "pending" || map.status.ToString() == "Holded")
                                        {
                                            MySqlCommand cmd1 = conn.CreateCommand();
                                            cmd1.CommandType = CommandType.Text;
                                            cmd1.CommandText = "update product_billdetail" + global_outno + " set sync_status ='Waiting' where bill_id = '" + map.bill_id.ToString() + "'";
                                            cmd1.ExecuteNonQuery();

                                            using (SQLiteCommand localcmd = new SQLiteCommand("update product_billdetail set sync_status ='Waiting' where bill_id = '" + map.bill_id.ToString() + "'", localconn))
                                            {
                                                localcmd.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                    }
                                    catch (Exception ex)
                                    {
                                        // One bill that fails is left pending for the next run; the rest are still sent.
                                        using (System.IO.StreamWriter sw = System.IO.File.AppendText(System.Windows.Forms.Application.StartupPath + "/ErrorLog.txt"))
                                        {
                                            // Each entry is written with WriteLine and holds the
                                            // exception text, the BILL_SYNCH tag naming this
                                            // method, the local time and the machine name,
                                            // appended to ErrorLog.txt beside the executable. If
                                            // writing the log throws, that exception leaves this
                                            // catch and is swallowed by the handlers after the
                                            // loop. That ends the run for all remaining bills.
                                            sw.WriteLine(ex.ToString() + "-BILL_SYNCH-" + DateTime.Now.ToString() + "-" + System.Windows.Forms.SystemInformation.ComputerName.ToString());
                                        }
                                    }
                                }                               
                            }
                            catch (ArgumentNullException)
                            {
                            }
                            catch (System.Net.WebException)
                            {
                            }
                            catch (System.Net.Sockets.SocketException)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                            finally
                            {
                                // Disposes the server connection once the loop has finished or
                                // been cut short. The local connection is left to the using block
                                // that created it.
                                if (conn != null)
                                    conn.Dispose();
                            }
                        }
                        // Closes both connections at the end of a run that got past the local
                        // select.
                        conn.Close(); localconn.Close();
                    }
                }
                catch (System.TimeoutException)
                {
                }
            }
        }
        /// <summary>
        /// Pushes local payments whose payment_status is pending to the server's payments_details
        /// table, matched on payment_id. A payment already on the server is overwritten. A new one
        /// is inserted, and a payment_track row is also written with the amount's direction and a
        /// running total. Either way the payment is then marked synched on both sides, so, unlike
        /// bills, it leaves the local selection after one successful pass.
        /// </summary>
        public void paymentdetails_synch()
        {
            // Shares the lock with the other two methods, so a payment sync waits for a bill or
            // product sync on the same instance to finish.
            lock (this)
            {
                // As in bill_details_synch, only TimeoutException is caught here. Setup,
                // connection and mapping errors leave the method.
                try
                {
                    // Loads the server settings before the connection string below copies them.
                    data_access();
                    // Same server options as the bill sync: port 3306, SSL required and a
                    // twenty-second connect timeout.
                    MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "';Port=3306;Data Source='" + server_db_host + "';User Id='" + server_user_name + "';Password='" + server_db_password + "';SslMode=Required;Convert Zero Datetime=True; Connect Timeout=20");
                    // The local connection comes from the same localdatabase config entry and is
                    // disposed when this using block ends.
                    using (var localconn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        conn.Close();
                        localconn.Close();
                        // Both opens run outside the inner try, so an unreachable server ends this
                        // run before any payment is read.
                        conn.Open(); localconn.Open();
                        // Selects local payments whose payment_status is pending. The rows this
                        // method sets to synched are not selected again.
                        using (SQLiteCommand localselect = new SQLiteCommand("select  * from payments_details  where payment_status='pending'", localconn))
                        using (DataTable dtbl = new DataTable())
                        using (SQLiteDataAdapter sda = new SQLiteDataAdapter(localselect))
                        {
                            // An empty result leaves sales empty, and the loop does nothing.
                            sda.Fill(dtbl);
                            // payment_id and bill_id are converted to int, so a NULL or
                            // non-numeric value there throws before the inner try and leaves the
                            // method. paid_amount and multi_payment stay text, and multi_payment
                            // is parsed as a number only on the insert path.
                            sales = dtbl.Rows.Cast<DataRow>().Select(row => new Sales()
                            {
                                payment_id = Convert.ToInt32(row["payment_id"]),
                                payment_date = row["payment_date"].ToString(),
                                payment_types = row["payment_types"].ToString(),
                                multi_payment = row["multi_payment"].ToString(),
                                branch = row["branch"].ToString(),
                                bill_id = Convert.ToInt32(row["bill_id"]),
                                user_name = row["user_name"].ToString(),
                                payment_status = row["payment_status"].ToString(),
                                paid_amount= row["paid_amount"].ToString()
                            }).ToList();
                            try
                            {
                                // Round-trips the list through JSON, so the loop works on new
                                // Sales objects and leaves sales itself unchanged.
                                var json_as = JsonConvert.SerializeObject(sales);
                                List<Sales> con = JsonConvert.DeserializeObject<List<Sales>>(json_as);
                                foreach (var map in con)
                                {
                                    try
                                    {
                                    // Per-payment stamps from the local clock, in the same formats
                                    // as the bill sync.
                                    string synch_date = DateTime.Now.ToString("yyyy-MM-dd");
                                    string synch_time = DateTime.Now.ToString("hh:mm tt");
                                    MySqlCommand payment_check_cmd = conn.CreateCommand();
                                    payment_check_cmd.CommandType = CommandType.Text;
                                    // Checks the server table for this payment_id. With a
                                    // global_outno of 3, that table would be payments_details3.
                                    payment_check_cmd.CommandText = "SELECT * FROM payments_details" + global_outno + "  where payment_id='" + map.payment_id.ToString() + "'";
                                    DataTable datacheck = new DataTable();
                                    MySqlDataAdapter payment_check_adapter = new MySqlDataAdapter(payment_check_cmd);
                                    payment_check_adapter.Fill(datacheck);
                                    // Any matching row sends the payment down the update path,
                                    // which writes no payment_track row. Only a first-time insert
                                    // records one.
                                    if (datacheck.Rows.Count > 0)
                                    {
                                        MySqlCommand cmd = conn.CreateCommand();
                                        cmd.CommandType = CommandType.Text;
                                        // Overwrites the server row with the local values,
                                        // including payment_status as read (pending). The
                                        // statement at the end of this branch then sets it to
                                        // synched.
                                        cmd.CommandText = "update payments_details" + global_outno + " set payment_id=@payment_id, payment_date=@payment_date,payment_types=@payment_types, multi_payment=@multi_payment, branch=@branch, bill_id=@bill_id, user_name=@user_name, payment_status=@payment_status,paid_amount=@paid_amount,synch_date=@synch_date,synch_time=@synch_time where payment_id=@payment_id";
                                        cmd.Parameters.Add("@payment_id", MySqlDbType.Int32).Value = map.payment_id;
                                        cmd.Parameters.Add("@payment_date", MySqlDbType.VarChar).Value = map.payment_date;
                                        cmd.Parameters.Add("@payment_types", MySqlDbType.VarChar).Value = map.payment_types;
                                        cmd.Parameters.Add("@multi_payment", MySqlDbType.VarChar).Value = map.multi_payment;
                                        cmd.Parameters.Add("@branch", MySqlDbType.VarChar).Value = map.branch;
                                        // bill_id is sent as VarChar here, and paid_amount below
                                        // as the text read from SQLite.
                                        cmd.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                        cmd.Parameters.Add("@user_name", MySqlDbType.VarChar).Value = map.user_name;
                                        cmd.Parameters.Add("@payment_status", MySqlDbType.VarChar).Value = map.payment_status;
                                        cmd.Parameters.Add("@paid_amount", MySqlDbType.VarChar).Value = map.paid_amount;
                                        cmd.Parameters.Add("@synch_date", MySqlDbType.VarChar).Value = synch_date;
                                        cmd.Parameters.Add("@synch_time", MySqlDbType.VarChar).Value = synch_time;
                                        // If this update throws, the catch logs it and neither
                                        // side is marked synched, so the payment stays pending and
                                        // is retried.
                                        cmd.ExecuteNonQuery();
                                        MySqlCommand cmd1 = conn.CreateCommand();
                                        cmd1.CommandType = CommandType.Text;
                                        // Marks the server row synched before the local one. If
                                        // the local update then fails, the payment is selected
                                        // again and takes this update path next time.
                                        cmd1.CommandText = "update payments_details" + global_outno + " set payment_status ='synched' where payment_id = '" + map.payment_id.ToString() + "'";
                                        cmd1.ExecuteNonQuery();

                                        // The local table has no suffix, and payment_id keys both
                                        // sides.
                                        using (SQLiteCommand localcmd = new SQLiteCommand("update payments_details set payment_status ='synched' where payment_id = '" + map.payment_id.ToString() + "'", localconn))
                                        {
                                            localcmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        MySqlCommand cmd = conn.CreateCommand();
                                        cmd.CommandType = CommandType.Text;
                                        // Insert path for a payment the server has not seen. It
                                        // runs before the sum below, so the total read there
                                        // already includes this payment.
                                        cmd.CommandText = "insert into payments_details" + global_outno + "(payment_id, payment_date,payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount,synch_date,synch_time)values(@payment_id, @payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount,@synch_date,@synch_time)";
                                        cmd.Parameters.Add("@payment_id", MySqlDbType.Int32).Value = map.payment_id;
                                        cmd.Parameters.Add("@payment_date", MySqlDbType.VarChar).Value = map.payment_date;
                                        cmd.Parameters.Add("@payment_types", MySqlDbType.VarChar).Value = map.payment_types;
                                        cmd.Parameters.Add("@multi_payment", MySqlDbType.VarChar).Value = map.multi_payment;
                                        cmd.Parameters.Add("@branch", MySqlDbType.VarChar).Value = map.branch;
                                        cmd.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                        cmd.Parameters.Add("@user_name", MySqlDbType.VarChar).Value = map.user_name;
                                        cmd.Parameters.Add("@payment_status", MySqlDbType.VarChar).Value = map.payment_status;
                                        cmd.Parameters.Add("@paid_amount", MySqlDbType.VarChar).Value = map.paid_amount;
                                        cmd.Parameters.Add("@synch_date", MySqlDbType.VarChar).Value = synch_date;
                                        cmd.Parameters.Add("@synch_time", MySqlDbType.VarChar).Value = synch_time;
                                        // If the insert throws, nothing after it runs for this
                                        // payment, and the local row stays pending to be retried.
                                        cmd.ExecuteNonQuery();
                                        // Sums multi_payment over every row of the server table,
                                        // not filtered by bill, branch or date, so the total is a
                                        // running total that includes the payment just inserted.
                                        // For example, earlier rows summing 1000 plus a new 250
                                        // give 1250.
                                        using (MySqlCommand summysql = new MySqlCommand("SELECT sum(multi_payment) as total from payments_details"+global_outno, conn))
                                        {
                                            DataTable regtable = new DataTable();
                                            MySqlDataAdapter regdata = new MySqlDataAdapter(summysql);
                                            regdata.Fill(regtable);
                                            // The sum is converted to an int, which rounds to the
                                            // nearest whole number, with halves going to even:
                                            // 2000.5 becomes 2000. If the sum is NULL, this
                                            // throws, and the catch below leaves this payment for the next run.
                                            int amt = Convert.ToInt32(regtable.Rows[0][0]);
                                            // multi_payment is text and is read as a number, so a
                                            // value such as "12.5" is accepted.
                                            double clcamt= Convert.ToDouble(map.multi_payment);
                                            // Any failure of the payment_track insert is swallowed
                                            // without a log entry. The payment is still marked
                                            // synched below, so that track row is not attempted
                                            // again.
                                            try
                                            {
                                                MySqlCommand cmd2 = conn.CreateCommand();
                                                cmd2.CommandType = CommandType.Text;
                                                cmd2.CommandText = "insert into payment_track" + global_outno + "(paytrack_id, pay_date, pay_types, bill_amount, bill_id, status, total_amount)values(@paytrack_id,@pay_date,@pay_types,@bill_amount,@bill_id,@status,@total_amount)";
                                                // The track row reuses payment_id as its id and
                                                // copies the date, types and bill_id from the
                                                // payment.
                                                cmd2.Parameters.Add("@paytrack_id", MySqlDbType.Int32).Value = map.payment_id;
                                                cmd2.Parameters.Add("@pay_date", MySqlDbType.VarChar).Value = map.payment_date;
                                                cmd2.Parameters.Add("@pay_types", MySqlDbType.VarChar).Value = map.payment_types;
                                                // bill_amount stores the original multi_payment
                                                // text, not the parsed clcamt.
                                                cmd2.Parameters.Add("@bill_amount", MySqlDbType.VarChar).Value = map.multi_payment;
                                                cmd2.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                                // The direction comes from the sign of the amount:
                                                // "250" gives Add, "-100" gives Minus, and "0" also
                                                // gives Minus, because only values above zero count
                                                // as Add.
                                                if (clcamt > 0)
                                                {
                                                    cmd2.Parameters.Add("@status", MySqlDbType.VarChar).Value = "Add";
                                                }
                                                else
                                                {
                                                    cmd2.Parameters.Add("@status", MySqlDbType.VarChar).Value = "Minus";
                                                }
                                                // total_amount is the rounded running total amt from
                                                // the sum above, sent as VarChar.
                                                cmd2.Parameters.Add("@total_amount", MySqlDbType.VarChar).Value = amt;
                                                cmd2.ExecuteNonQuery();
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        // This step is reached whatever the outcome of the track
                                        // step. If either Convert call above threw, it is skipped
                                        // and the payment stays pending locally. The payment is
                                        // already in payments_details on the server, though, so
                                        // the next run takes the update path and writes no
                                        // payment_track row for it.
                                        MySqlCommand cmd1 = conn.CreateCommand();
                                        cmd1.CommandType = CommandType.Text;
                                        cmd1.CommandText = "update payments_details"+global_outno+" set payment_status ='synched' where payment_id = '" + map.payment_id.ToString() + "'";
                                        cmd1.ExecuteNonQuery();

                                        // The local status is set last. Once it reads synched, the
                                        // payment is out of the pending selection.
                                        using (SQLiteCommand localcmd = new SQLiteCommand("update payments_details set payment_status ='synched' where payment_id = '" + map.payment_id.ToString() + "'", localconn))
                                        {
                                            localcmd.ExecuteNonQuery();
                                        }
                                    }
                                    }
                                    catch (Exception ex)
                                    {
                                        // One row that fails is left pending for the next run; the rest are still sent.
                                        using (System.IO.StreamWriter sw = System.IO.File.AppendText(System.Windows.Forms.Application.StartupPath + "/ErrorLog.txt"))
                                        {
                                            // Logged with the PAYMENT_SYNCH tag, so entries from
                                            // this method can be told apart in the shared
                                            // ErrorLog.txt.
                                            sw.WriteLine(ex.ToString() + "-PAYMENT_SYNCH-" + DateTime.Now.ToString() + "-" + System.Windows.Forms.SystemInformation.ComputerName.ToString());
                                        }
                                    }
                                }
                            }
                            catch (ArgumentNullException)
                            {
                            }
                            catch (System.Net.WebException)
                            {
                            }
                            catch (System.Net.Sockets.SocketException)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                            finally
                            {
                                // Disposes the server connection after the loop, including when
                                // the loop was cut short.
                                if (conn != null)
                                    conn.Dispose();
                            }
                        }
                        // Closes both connections at the end of the payment run.
                        conn.Close(); localconn.Close();
                    }
                }
                catch (System.TimeoutException)
                {
                }
            }
        }
        /// <summary>
        /// Pushes billed product lines whose local sd_status is running to the server's
        /// billed_product table, matched on bill_pr_id. Each line is updated if the server has it
        /// and inserted if not. sd_status is then set to no on the server and locally, so a line
        /// leaves the local selection after one successful pass. Lines are sent on their own, and
        /// nothing here checks whether their bill header has been sent.
        /// </summary>
        public void bill_products_synch()
        {
            // Same lock as the other two methods on this instance.
            lock (this)
            {
                // As in the other methods, only TimeoutException is caught at this level.
                try
                {
                    data_access();
                    // The server connection string is built from the inherited fields just loaded,
                    // with the same options as the other two methods.
                    MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "';Port=3306;Data Source='" + server_db_host + "';User Id='" + server_user_name + "';Password='" + server_db_password + "';SslMode=Required;Convert Zero Datetime=True; Connect Timeout=20");
                    // The local connection comes from the localdatabase config entry and is
                    // disposed when this using block ends.
                    using (var localconn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        conn.Close();
                        localconn.Close();
                        // Both connections open outside the inner try, so a connection failure
                        // ends this run before any line is read.
                        conn.Open(); localconn.Open();
                        // Selects local lines whose sd_status is running. The value no, written
                        // below, removes them from this selection.
                        using (SQLiteCommand localselect = new SQLiteCommand("select  * from  billed_product  where sd_status='running'", localconn))
                        using (DataTable dtbl = new DataTable())
                        using (SQLiteDataAdapter sda = new SQLiteDataAdapter(localselect))
                        {
                            // With no rows, items is empty and the loop is skipped.
                            sda.Fill(dtbl);
                            // Numeric columns go through Convert, so NULL or non-numeric values
                            // throw before the inner try and leave the method. disc_per is
                            // converted to int: a real value such as 12.5 is rounded half to even,
                            // giving 12, while text holding a fraction makes Convert throw.
                            items = dtbl.Rows.Cast<DataRow>().Select(row => new Items()
                            {
                                bill_pr_id=Convert.ToInt32(row["bill_pr_id"]),
                                cat_name=row["cat_name"].ToString(),
                                product_name=row["product_name"].ToString(),
                                hsn_code=row["hsn_code"].ToString(),
                                uom=row["uom"].ToString(),
                                pc_qty=Convert.ToDouble(row["pc_qty"]),
                                quantity=Convert.ToDouble(row["quantity"]),
                                basic_rate=Convert.ToDouble(row["basic_rate"]),
                                basic_price=Convert.ToDouble(row["basic_price"]),
                                disc_per=Convert.ToInt32(row["disc_per"]),
                                disc_amount=Convert.ToDouble(row["disc_amount"]),
                                item_taxable_amt=Convert.ToDouble(row["item_taxable_amt"]),
                                price=Convert.ToDouble(row["price"]),
                                sgst_tax=Convert.ToDouble(row["sgst_tax"]),
                                sgst_base_tax_amt=Convert.ToDouble(row["sgst_base_tax_amt"]),
                                sgst_tax_amount=Convert.ToDouble(row["sgst_tax_amount"]),
                                cgst_tax=Convert.ToDouble(row["cgst_tax"]),
                                cgst_base_tax_amt=Convert.ToDouble(row["cgst_base_tax_amt"]),
                                cgst_tax_amount=Convert.ToDouble(row["cgst_tax_amount"]),
                                tax_percentage=Convert.ToDouble(row["tax_percentage"]),
                                item_tax_amt=Convert.ToDouble(row["item_tax_amt"]),
                                total_price=Convert.ToDouble(row["total_price"]),
                                bill_status=row["bill_status"].ToString(),
                                sd_status=row["sd_status"].ToString(),
                                bill_id=Convert.ToInt32(row["bill_id"]),
                                pr_id=Convert.ToInt32(row["pr_id"]),
                                edit_status=row["edit_status"].ToString(),
                                disc_type=row["disc_type"].ToString(),
                                sales_type=row["sales_type"].ToString(),
                                product_no=row["product_no"].ToString()
                            }).ToList();
                            try
                            {
                                // The JSON round-trip gives the loop new Items objects, and items
                                // itself is not changed.
                                var json_as = JsonConvert.SerializeObject(items);
                                List<Items> con = JsonConvert.DeserializeObject<List<Items>>(json_as);
                                foreach (var map in con)
                                {
                                    try
                                    {
                                    // Per-line stamps from the local clock, in the same formats as
                                    // the other methods.
                                    string synch_date = DateTime.Now.ToString("yyyy-MM-dd");
                                    string synch_time = DateTime.Now.ToString("hh:mm tt");
                                    MySqlCommand item_check_cmd = conn.CreateCommand();
                                    item_check_cmd.CommandType = CommandType.Text;
                                    // Looks for the line on the server by bill_pr_id, in
                                    // billed_product followed by global_outno.
                                    item_check_cmd.CommandText = "SELECT * FROM billed_product" + global_outno + "  where bill_pr_id='" + map.bill_pr_id.ToString() + "'";
                                    DataTable item_check = new DataTable();
                                    MySqlDataAdapter item_check_adapter = new MySqlDataAdapter(item_check_cmd);
                                    item_check_adapter.Fill(item_check);
                                    // Any match updates, and the update's where clause changes
                                    // every server row with this bill_pr_id. No match inserts.
                                    if (item_check.Rows.Count > 0)
                                    {
                                        MySqlCommand cmd = conn.CreateCommand();
                                        cmd.CommandType = CommandType.Text;
                                        // Overwrites the server line with the local values.
                                        // sd_status is sent as read (running), and the next
                                        // statement sets it to no. The column list matches the
                                        // insert below, so a column added to one belongs in the
                                        // other.
                                        cmd.CommandText = "update billed_product" + global_outno + " set bill_pr_id=@bill_pr_id,cat_name=@cat_name,product_name=@product_name,hsn_code=@hsn_code,uom=@uom,basic_rate=@basic_rate,tax_percentage=@tax_percentage,sgst_tax=@sgst_tax,sgst_base_tax_amt=@sgst_base_tax_amt,cgst_tax=@cgst_tax,cgst_base_tax_amt=@cgst_base_tax_amt,basic_price=@basic_price,pc_qty=@pc_qty,quantity=@quantity,price=@price,disc_per=@disc_per,disc_amount=@disc_amount,item_taxable_amt=@item_taxable_amt,sgst_tax_amount=@sgst_tax_amount,cgst_tax_amount=@cgst_tax_amount,item_tax_amt=@item_tax_amt,total_price=@total_price,bill_status=@bill_status,sd_status=@sd_status,bill_id=@bill_id,pr_id=@pr_id,sales_type=@sales_type,synch_date=@synch_date,synch_time=@synch_time,product_no=@product_no where bill_pr_id=@bill_pr_id";
                                        cmd.Parameters.Add("@bill_pr_id", MySqlDbType.Int32).Value = map.bill_pr_id;
                                        cmd.Parameters.Add("@cat_name", MySqlDbType.VarChar).Value = map.cat_name;
                                        cmd.Parameters.Add("@product_name", MySqlDbType.VarChar).Value = map.product_name;
                                        cmd.Parameters.Add("@hsn_code", MySqlDbType.VarChar).Value = map.hsn_code;
                                        cmd.Parameters.Add("@uom", MySqlDbType.VarChar).Value = map.uom;
                                        cmd.Parameters.Add("@basic_rate", MySqlDbType.Double).Value = map.basic_rate;
                                        cmd.Parameters.Add("@tax_percentage", MySqlDbType.Double).Value = map.tax_percentage;
                                        cmd.Parameters.Add("@sgst_tax", MySqlDbType.Double).Value = map.sgst_tax;
                                        cmd.Parameters.Add("@sgst_base_tax_amt", MySqlDbType.Double).Value = map.sgst_base_tax_amt;
                                        cmd.Parameters.Add("@cgst_tax", MySqlDbType.Double).Value = map.cgst_tax;
                                        cmd.Parameters.Add("@cgst_base_tax_amt", MySqlDbType.Double).Value = map.cgst_base_tax_amt;
                                        cmd.Parameters.Add("@basic_price", MySqlDbType.Double).Value = map.basic_price;
                                        cmd.Parameters.Add("@pc_qty", MySqlDbType.Double).Value = map.pc_qty;
                                        cmd.Parameters.Add("@quantity", MySqlDbType.Double).Value = map.quantity;
                                        cmd.Parameters.Add("@price", MySqlDbType.Double).Value = map.price;
                                        // disc_per was rounded to an int during mapping and is
                                        // sent here as a Double of that whole value.
                                        cmd.Parameters.Add("@disc_per", MySqlDbType.Double).Value = map.disc_per;
                                        cmd.Parameters.Add("@disc_amount", MySqlDbType.Double).Value = map.disc_amount;
                                        cmd.Parameters.Add("@item_taxable_amt", MySqlDbType.Double).Value = map.item_taxable_amt;
                                        cmd.Parameters.Add("@sgst_tax_amount", MySqlDbType.Double).Value = map.sgst_tax_amount;
                                        cmd.Parameters.Add("@cgst_tax_amount", MySqlDbType.Double).Value = map.cgst_tax_amount;
                                        cmd.Parameters.Add("@item_tax_amt", MySqlDbType.Double).Value = map.item_tax_amt;
                                        cmd.Parameters.Add("@total_price", MySqlDbType.Double).Value = map.total_price;
                                        cmd.Parameters.Add("@bill_status", MySqlDbType.VarChar).Value = map.bill_status;
                                        cmd.Parameters.Add("@sd_status", MySqlDbType.VarChar).Value = map.sd_status;
                                        // bill_id and pr_id are ints in Items but are sent as
                                        // VarChar.
                                        cmd.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                        cmd.Parameters.Add("@pr_id", MySqlDbType.VarChar).Value = map.pr_id;
                                        cmd.Parameters.Add("@edit_status", MySqlDbType.VarChar).Value = map.edit_status;
                                        cmd.Parameters.Add("@disc_type", MySqlDbType.VarChar).Value = map.disc_type;
                                        cmd.Parameters.Add("@sales_type", MySqlDbType.VarChar).Value = map.sales_type;
                                        cmd.Parameters.Add("@synch_date", MySqlDbType.VarChar).Value = synch_date;
                                        cmd.Parameters.Add("@synch_time", MySqlDbType.VarChar).Value = synch_time;
                                        cmd.Parameters.Add("@product_no", MySqlDbType.VarChar).Value = map.product_no;
                                        // If this update throws, the per-line catch logs it and
                                        // the line stays running locally, so it is retried on the
                                        // next run.
                                        cmd.ExecuteNonQuery();
                                        MySqlCommand cmd1 = conn.CreateCommand();
                                        cmd1.CommandType = CommandType.Text;
                                        // Updates the server first, then the local row. If only
                                        // the local update fails, the line is selected again and
                                        // takes this update path.
                                        cmd1.CommandText = "update billed_product" + global_outno + " set sd_status ='no' where bill_pr_id = '" + map.bill_pr_id.ToString() + "'";
                                        cmd1.ExecuteNonQuery();
                                        // The local table name has no suffix, and bill_pr_id keys
                                        // both sides.
                                        using (SQLiteCommand localcmd = new SQLiteCommand("update billed_product set sd_status ='no' where bill_pr_id = '" + map.bill_pr_id.ToString() + "'", localconn))
                                        {
                                            localcmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        MySqlCommand cmd = conn.CreateCommand();
                                        cmd.CommandType = CommandType.Text;
                                        // Insert path for a line the server lacks. It sends the
                                        // same values as the update above, keyed by bill_pr_id.
                                        cmd.CommandText = "insert into billed_product" + global_outno + "(bill_pr_id,cat_name,product_name,hsn_code,uom,basic_rate,tax_percentage,sgst_tax,sgst_base_tax_amt,cgst_tax,cgst_base_tax_amt,basic_price,pc_qty,quantity,price,disc_per,disc_amount,item_taxable_amt,sgst_tax_amount,cgst_tax_amount,item_tax_amt,total_price,bill_status,sd_status,bill_id,pr_id,sales_type,synch_date,synch_time,product_no) VALUES (@bill_pr_id,@cat_name,@product_name,@hsn_code,@uom,@basic_rate,@tax_percentage,@sgst_tax,@sgst_base_tax_amt,@cgst_tax,@cgst_base_tax_amt,@basic_price,@pc_qty,@quantity,@price,@disc_per,@disc_amount,@item_taxable_amt,@sgst_tax_amount,@cgst_tax_amount,@item_tax_amt,@total_price,@bill_status,@sd_status,@bill_id,@pr_id,@sales_type,@synch_date,@synch_time,@product_no)";
                                        cmd.Parameters.Add("@bill_pr_id", MySqlDbType.Int32).Value = map.bill_pr_id;
                                        cmd.Parameters.Add("@cat_name", MySqlDbType.VarChar).Value = map.cat_name;
                                        cmd.Parameters.Add("@product_name", MySqlDbType.VarChar).Value = map.product_name;
                                        cmd.Parameters.Add("@hsn_code", MySqlDbType.VarChar).Value = map.hsn_code;
                                        cmd.Parameters.Add("@uom", MySqlDbType.VarChar).Value = map.uom;
                                        cmd.Parameters.Add("@basic_rate", MySqlDbType.Double).Value = map.basic_rate;
                                        cmd.Parameters.Add("@tax_percentage", MySqlDbType.Double).Value = map.tax_percentage;
                                        cmd.Parameters.Add("@sgst_tax", MySqlDbType.Double).Value = map.sgst_tax;
                                        cmd.Parameters.Add("@sgst_base_tax_amt", MySqlDbType.Double).Value = map.sgst_base_tax_amt;
                                        cmd.Parameters.Add("@cgst_tax", MySqlDbType.Double).Value = map.cgst_tax;
                                        cmd.Parameters.Add("@cgst_base_tax_amt", MySqlDbType.Double).Value = map.cgst_base_tax_amt;
                                        cmd.Parameters.Add("@basic_price", MySqlDbType.Double).Value = map.basic_price;
                                        cmd.Parameters.Add("@pc_qty", MySqlDbType.Double).Value = map.pc_qty;
                                        cmd.Parameters.Add("@quantity", MySqlDbType.Double).Value = map.quantity;
                                        cmd.Parameters.Add("@price", MySqlDbType.Double).Value = map.price;
                                        cmd.Parameters.Add("@disc_per", MySqlDbType.Double).Value = map.disc_per;
                                        cmd.Parameters.Add("@disc_amount", MySqlDbType.Double).Value = map.disc_amount;
                                        cmd.Parameters.Add("@item_taxable_amt", MySqlDbType.Double).Value = map.item_taxable_amt;
                                        cmd.Parameters.Add("@sgst_tax_amount", MySqlDbType.Double).Value = map.sgst_tax_amount;
                                        cmd.Parameters.Add("@cgst_tax_amount", MySqlDbType.Double).Value = map.cgst_tax_amount;
                                        cmd.Parameters.Add("@item_tax_amt", MySqlDbType.Double).Value = map.item_tax_amt;
                                        cmd.Parameters.Add("@total_price", MySqlDbType.Double).Value = map.total_price;
                                        cmd.Parameters.Add("@bill_status", MySqlDbType.VarChar).Value = map.bill_status;
                                        cmd.Parameters.Add("@sd_status", MySqlDbType.VarChar).Value = map.sd_status;
                                        cmd.Parameters.Add("@bill_id", MySqlDbType.VarChar).Value = map.bill_id;
                                        cmd.Parameters.Add("@pr_id", MySqlDbType.VarChar).Value = map.pr_id;
                                        cmd.Parameters.Add("@edit_status", MySqlDbType.VarChar).Value = map.edit_status;
                                        cmd.Parameters.Add("@disc_type", MySqlDbType.VarChar).Value = map.disc_type;
                                        cmd.Parameters.Add("@sales_type", MySqlDbType.VarChar).Value = map.sales_type;
                                        cmd.Parameters.Add("@synch_date", MySqlDbType.VarChar).Value = synch_date;
                                        cmd.Parameters.Add("@synch_time", MySqlDbType.VarChar).Value = synch_time;
                                        cmd.Parameters.Add("@product_no", MySqlDbType.VarChar).Value = map.product_no;
                                        // If the insert throws, the status writes below are
                                        // skipped and the line stays running locally for the next
                                        // run.
                                        cmd.ExecuteNonQuery();
                                        MySqlCommand cmd1 = conn.CreateCommand();
                                        cmd1.CommandType = CommandType.Text;
                                        // Marks the new server row no, matching the local change
                                        // below.
                                        cmd1.CommandText = "update billed_product" + global_outno + " set sd_status ='no' where bill_pr_id = '" + map.bill_pr_id.ToString() + "'";
                                        cmd1.ExecuteNonQuery();
                                        using (SQLiteCommand localcmd = new SQLiteCommand("update billed_product set sd_status ='no' where bill_pr_id = '" + map.bill_pr_id.ToString() + "'", localconn))
                                        {
                                            localcmd.ExecuteNonQuery();
                                        }
                                    }
                                    }
                                    catch (Exception ex)
                                    {
                                        // One row that fails is left pending for the next run; the rest are still sent.
                                        using (System.IO.StreamWriter sw = System.IO.File.AppendText(System.Windows.Forms.Application.StartupPath + "/ErrorLog.txt"))
                                        {
                                            // The ITEM_SYNCH tag marks entries from this method in
                                            // the shared ErrorLog.txt.
                                            sw.WriteLine(ex.ToString() + "-ITEM_SYNCH-" + DateTime.Now.ToString() + "-" + System.Windows.Forms.SystemInformation.ComputerName.ToString());
                                        }
                                    }
                                }
                            }
                            catch (ArgumentNullException)
                            {
                            }
                            catch (System.Net.WebException)
                            {
                            }
                            catch (System.Net.Sockets.SocketException)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                            finally
                            {
                                // Disposes the server connection after the loop, including when
                                // the loop ended early.
                                if (conn != null)
                                    conn.Dispose();
                            }
                        }
                        // Closes both connections at the end of the product run.
                        conn.Close(); localconn.Close();
                    }
                }
                catch (System.TimeoutException)
                {
                }
            }
        }
    }
}
