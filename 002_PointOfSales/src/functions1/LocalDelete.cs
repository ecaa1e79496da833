/*
 * Prunes already-synced bills from the local SQLite database. It first finds five bill_ids in
 * product_billdetail for the current financial year (Class1.fy_start to Class1.fy_end) that are
 * always kept. It then loads up to 1000 other synced bill headers, skipping the ten newest. For
 * each of these it deletes synced payments and billed products with sd_status 'no', and removes
 * the header only when no child rows remain. Any exception ends the run and is appended to
 * ErrorLog.txt rather than rethrown.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace PointOfSales.functions1
{
    class LocalDelete
    {
        /// <summary>
        /// The lock on the instance stops two calls on the same LocalDelete object from
        /// interleaving their deletes; calls on separate instances are not serialised by it.
        /// </summary>
        public void local_delete()
        {
            lock (this)
            {

                using (SQLiteConnection conn = new SQLiteConnection(System.Configuration.ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    try
                    {
                        conn.Close();
                        conn.Open();
                        // Each derived table is an aggregate without GROUP BY, so each returns
                        // exactly one row, and joins without ON conditions combine them into a
                        // single row of five bill_ids. SQLite takes the bare bill_id from the row
                        // holding the max value, giving the bill with the highest bill or invoice
                        // number in each credit/non-credit group. A group with no matching rows
                        // yields NULL for its column.
                        using (SQLiteCommand cmd1 = new SQLiteCommand("SELECT A.bill_id,B.bill_id,C.bill_id,D.bill_id,E.bill_id " +
                                                                        "FROM (SELECT bill_id,max(bno) as maxbno FROM product_billdetail " +
                                                                        "where (mop!='CREDIT' and final_mop !='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end) or (mop='CREDIT' and final_mop !='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end)) A " +
                                                                        "join (SELECT bill_id,max(in_no) as maxino FROM product_billdetail where mop='CREDIT' and final_mop !='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end) B " +
                                                                        "join (SELECT bill_id,max(bno) maxcrbno FROM product_billdetail where mop='CREDIT' and final_mop ='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end) C " +
                                                                        "join (SELECT bill_id,max(in_no) as maxcrinno FROM product_billdetail where mop='CREDIT' and final_mop ='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end) D " +
                                                                        "join (SELECT bill_id,max(in_no) as maxcrinno FROM product_billdetail where invoice_date BETWEEN @fy_start and @fy_end) E",conn))
                        {
                            cmd1.Parameters.AddWithValue("@fy_start", Convert.ToString(Class1.fy_start));
                            cmd1.Parameters.AddWithValue("@fy_end", Convert.ToString(Class1.fy_end));
                            DataTable t1 = new DataTable();
                            SQLiteDataAdapter sda1 = new SQLiteDataAdapter(cmd1);
                            sda1.Fill(t1);
                            // Only rows marked 'synched' are candidates. OFFSET 10 skips the ten
                            // newest by invoice_date and then invoice_no, and at most 1000 rows
                            // are taken per call.
                            using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM product_billdetail where sync_status='synched' and bill_id not in (@bill0,@bill1,@bill2,@bill3,@bill4) ORDER BY invoice_date DESC,invoice_no DESC  LIMIT 1000 OFFSET 10", conn))
                            {
                                // Row 0 always exists because the query above returns exactly one
                                // row. Its five values fill the exclusion list, which leaves those
                                // bills out of the candidates.
                                cmd.Parameters.AddWithValue("@bill0", t1.Rows[0][0].ToString());
                                cmd.Parameters.AddWithValue("@bill1", t1.Rows[0][1].ToString());
                                cmd.Parameters.AddWithValue("@bill2", t1.Rows[0][2].ToString());
                                cmd.Parameters.AddWithValue("@bill3", t1.Rows[0][3].ToString());
                                cmd.Parameters.AddWithValue("@bill4", t1.Rows[0][4].ToString());
                                DataTable t = new DataTable();
                                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                                sda.Fill(t);
                                // Column 0 of each SELECT * row is used as the bill_id. Only
                                // payments already marked 'synched' are removed, so an unsynced
                                // payment remains and later keeps its header alive.
                                for (int i = 0; i < t.Rows.Count; i++)
                                {
                                    using (SQLiteCommand cmddelete1 = new SQLiteCommand("delete from payments_details where bill_id = @bill_id and payment_status='synched'", conn))
                                    {
                                        cmddelete1.Parameters.AddWithValue("@bill_id", t.Rows[i][0].ToString());
                                        cmddelete1.ExecuteNonQuery();
                                    }
                                }
                                // Billed-product rows are removed only when sd_status is 'no';
                                // rows with any other status survive.
                                for (int i = 0; i < t.Rows.Count; i++)
                                {
                                    using (SQLiteCommand cmddelete2 = new SQLiteCommand("delete from billed_product where bill_id = @bill_id and sd_status='no'", conn))
                                    {
                                        cmddelete2.Parameters.AddWithValue("@bill_id", t.Rows[i][0].ToString());
                                        cmddelete2.ExecuteNonQuery();
                                    }
                                }
                                // This pass must run after both child deletes. It reloads what is
                                // left in billed_product and payments_details for the bill and
                                // deletes the header only when both are empty. For example, a bill
                                // with one unsynced payment keeps both its header and that
                                // payment.
                                for (int i = 0; i < t.Rows.Count; i++)
                                {
                                    SQLiteCommand cmd4 = new SQLiteCommand("SELECT * FROM billed_product where bill_id = @bill_id", conn);
                                    cmd4.Parameters.AddWithValue("@bill_id", t.Rows[i][0].ToString());
                                    DataTable t4 = new DataTable();
                                    SQLiteDataAdapter sda4 = new SQLiteDataAdapter(cmd4);
                                    sda4.Fill(t4);

                                    SQLiteCommand cmd5 = new SQLiteCommand("SELECT * FROM payments_details where bill_id = @bill_id", conn);
                                    cmd5.Parameters.AddWithValue("@bill_id", t.Rows[i][0].ToString());
                                    DataTable t5 = new DataTable();
                                    SQLiteDataAdapter sda5 = new SQLiteDataAdapter(cmd5);
                                    sda5.Fill(t5);

                                    if (t4.Rows.Count <= 0 && t5.Rows.Count <= 0)
                                    {
                                        using (SQLiteCommand cmddelete = new SQLiteCommand("delete from product_billdetail where bill_id = @bill_id and sync_status='synched'", conn))
                                        {
                                            cmddelete.Parameters.AddWithValue("@bill_id", t.Rows[i][0].ToString());
                                            cmddelete.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // There is no transaction, so deletes completed before the failure stay in
                        // place. Each log line holds the exception text, the LOCAL_DELETE tag, the
                        // local time and the machine name. The file is created on first use and
                        // appended to after that.
                        string filePath = Application.StartupPath + "/ErrorLog.txt";
                        if (!System.IO.File.Exists(filePath))
                        {
                            using (System.IO.StreamWriter sw = System.IO.File.CreateText(filePath))
                            {
                                sw.WriteLine(ex.ToString() + "-LOCAL_DELETE-" + System.DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                            }
                        }
                        else
                        {
                            using (System.IO.StreamWriter sw = System.IO.File.AppendText(filePath))
                            {
                                sw.WriteLine(ex.ToString() + "-LOCAL_DELETE-" + System.DateTime.Now.ToString() + "-" + SystemInformation.ComputerName.ToString());
                            }
                        }
                    }
                }

            }
        }
    }
}
