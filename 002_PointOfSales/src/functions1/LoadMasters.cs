/*
 * Copies master data for one branch from a MySQL server into a local SQLite database, with each
 * public method handling one table: application settings, outlet details, combinations, users,
 * product categories, products, credit customers and masters. Each method builds a server
 * connection from inherited server_* fields and opens the SQLite database named by the
 * localdatabase connection string. It then selects server rows for global_branch that are
 * effective by today and still marked data_transfer='pending'. For each row it looks up the local
 * record, updates or inserts it, and then sets the server row's data_transfer to 'updated' so
 * later runs skip it. loadproducts reads product_category from SQLite, so it loads nothing until
 * that local table has rows.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Configuration;

namespace PointOfSales.functions1
{
    /// <summary>
    /// Derives from Form1 so that server_db_name, server_db_host, server_user_name,
    /// server_db_password, global_branch and flagproduct can be used as inherited members; none of
    /// them is declared in this class. Each method opens and closes its own pair of connections, so
    /// no connection outlives a call.
    /// </summary>
    class LoadMasters : Form1
    {
        /// <summary>
        /// Looks up the open form whose Name is Form1 when this object is created. The OpenForms
        /// indexer returns null when no form by that name is open, and casting null leaves frm
        /// null.
        /// </summary>
        Form1 frm = (Form1)System.Windows.Forms.Application.OpenForms["Form1"];

        //online-->offline
        public void loadappsetting()
        {
            // Loads application_setting rows into SQLite. The outer try absorbs only
            // TimeoutException, so a failed Open, a failed server query or a missing localdatabase
            // entry reaches the caller. Errors inside the per-row loop are caught further down and
            // stop the loop without any message.
            try
            {
                // The year-month-day pattern with zero-padded month and day lets MySQL compare the
                // string with effective_from. Rows whose effective_from is later than today are
                // left pending until that day comes.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                // Port is fixed at 3306 and the host comes from server_db_host. SSL is required,
                // so the connection fails if the server cannot negotiate TLS. Zero dates are
                // converted so that filling the DataTable does not throw on them.
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                // The using block disposes the SQLite connection when the method leaves it, even
                // through an exception. If the config has no localdatabase entry, the indexer
                // returns null and reading ConnectionString throws NullReferenceException, which
                // the TimeoutException catch does not handle.
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    // Both connections were just created, so these Close calls find nothing open;
                    // the actual work starts with the Open calls below.
                    connw.Close();

                    // The server connection opens first, so an unreachable server throws before
                    // the local file is opened. Nothing local is touched in that case.
                    conn.Open();
                    connw.Open();
                    //connect db

                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Rows are read by position later: column 0 is app_setting_id and columns 1 to
                    // 6 map in this order onto the local parameters. Adding or reordering columns
                    // here requires changing every index below.
                    cmd.CommandText = "SELECT app_setting_id,setting_name,setting_access,setting_type,setting_title,status,branch FROM application_setting where ((effective_from<=@t6 and branch=@global_branch) and (data_transfer='pending'))";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    // global_branch limits the pull to this branch's settings; a setting whose
                    // branch differs is never fetched by this method.
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // Fill runs outside the inner try, so a failing server query escapes to the
                    // outer catch. Only a TimeoutException stops there; any other exception goes
                    // on to the caller.
                    da.Fill(dt);
                    // Any exception in the loop ends it at the failing row. Rows handled before
                    // that row are already written locally and marked on the server, and later
                    // rows stay pending for the next call.
                    try
                    {
                        // Each row takes one local lookup, one local write and one server update.
                        // With three pending rows, that is nine commands after the fetch.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Looks the setting up locally by its id; the result only decides
                            // between update and insert, and its columns are not read.
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT * FROM application_setting where app_setting_id=@app_setting_id", connw))
                            {
                                // ToString turns a DBNull value into an empty string, so a null id
                                // searches for an empty-string id.
                                cmde.Parameters.Add(new SQLiteParameter("@app_setting_id", dt.Rows[i][0].ToString()));
                                DataTable dtb = new DataTable();

                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // A local row with this id is overwritten from the server. With no
                                // match, the else branch inserts a new row carrying the server's
                                // id.
                                if (dtb.Rows.Count > 0)
                                {
                                    // app_setting_id only appears in the WHERE clause, so the
                                    // local key never changes. All six other columns take the
                                    // server values, and DBNull becomes an empty string through
                                    // ToString.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update application_setting set setting_name=@setting_name, setting_access=@setting_access, setting_type=@setting_type, setting_title=@setting_title,status=@status,branch=@branch where app_setting_id=@app_setting_id", connw))
                                    {
                                        // SQLite binds these by name, so the order of the Add
                                        // calls does not have to match the SQL text.
                                        cmd1.Parameters.Add(new SQLiteParameter("@app_setting_id", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@setting_name", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@setting_access", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@setting_type", dt.Rows[i][3].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@setting_title", dt.Rows[i][4].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][5].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][6].ToString()));
                                        cmd1.ExecuteNonQuery();
                                    }
                                    // The server mark comes after the local write. If the mark
                                    // fails, the local row already holds the new values and the
                                    // server row stays pending, so the next call applies it again
                                    // as an update.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update application_setting set data_transfer ='updated' where app_setting_id = @app_setting_id";
                                    cmd4.Parameters.AddWithValue("@app_setting_id", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                                else
                                {
                                    // The insert supplies app_setting_id explicitly, so local ids
                                    // match server ids and later runs find the row by id.
                                    using (SQLiteCommand cmd2 = new SQLiteCommand("insert into  application_setting (app_setting_id, setting_name, setting_access, setting_type, setting_title, status,branch) values (@app_setting_id,@setting_name,@setting_access,@setting_type,@setting_title,@status,@branch)", connw))
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@app_setting_id", dt.Rows[i][0].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@setting_name", dt.Rows[i][1].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@setting_access", dt.Rows[i][2].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@setting_type", dt.Rows[i][3].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@setting_title", dt.Rows[i][4].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][5].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][6].ToString()));
                                        cmd2.ExecuteNonQuery();
                                    }
                                    // Same mark as in the update branch; whichever path ran, the
                                    // server row leaves the pending set.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update application_setting set data_transfer ='updated' where app_setting_id = @app_setting_id";
                                    cmd4.Parameters.AddWithValue("@app_setting_id", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                        // Runs whether the loop finished or an exception was swallowed above. The
                        // SQLite connection is also disposed when the using block ends.
                        conn?.Dispose();
                        conn.Close();
                        connw.Close();
                    }
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }

        }
        public void loadoutlets()
        {
            // Loads outlet_deatils for this branch. Unlike the other loaders, this one matches
            // local rows by branch rather than by a per-row id, and it only updates; an empty
            // local table gets no rows.
            try
            {
                // Same day string as the other loaders; outlet rows with a future effective_from
                // wait until that day.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // A failing Open throws before the inner try, so neither connection is closed
                    // in this method. The using block still disposes the SQLite connection.
                    conn.Open();
                    connw.Open();
                    //connect db

                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // No id column is selected: index 0 is branch_title and indexes 0 to 12 map
                    // onto the thirteen local columns in this order. The server row's own key is
                    // not read.
                    cmd.CommandText = "SELECT branch_title, org_name, land_no , mobile, email_id , gstin_no, address1, address2 , website_name , userId ,status,cin_no,invoice_prefix FROM outlet_deatils where ((effective_from <= @t6) and (branch=@global_branch and data_transfer='pending'))";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // Server errors while filling escape the inner try and reach the outer catch,
                    // which absorbs only TimeoutException.
                    da.Fill(dt);
                    try
                    {


                        // For each pending server row, the whole local outlet table is read again,
                        // and the update below writes every local row whose branch equals
                        // global_branch.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Has no WHERE clause, so dtb holds every local outlet row. Only its
                            // row count and the first row's outId are used.
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT outId,branch_title,org_name,land_no,mobile,email_id,gstin_no,address1,address2,website_name,userId,status,cin_no,invoice_prefix FROM outlet_deatils", connw))
                            {
                                DataTable dtb = new DataTable();

                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // If the local table is empty, nothing happens for this server
                                // row: no insert is made and the server row stays pending.
                                if (dtb.Rows.Count > 0)
                                {
                                    // Filters on branch rather than on an id, so two pending
                                    // server rows for the same branch overwrite the same local
                                    // rows, and the later row in dt wins.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update outlet_deatils set  branch_title=@branch_title, org_name=@org_name, land_no=@land_no , mobile=@mobile, email_id=@email_id , gstin_no=@gstin_no, address1=@address1, address2=@address2 , website_name=@website_name , userId=@userId ,status=@status,cin_no=@cin_no,invoice_prefix=@invoice_prefix where branch=@branch", connw))
                                    {

                                        cmd1.Parameters.Add(new SQLiteParameter("@branch_title", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@org_name", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@land_no", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@mobile", dt.Rows[i][3].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@email_id", dt.Rows[i][4].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@gstin_no", dt.Rows[i][5].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@address1", dt.Rows[i][6].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@address2", dt.Rows[i][7].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@website_name", dt.Rows[i][8].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@userId", dt.Rows[i][9].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][10].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@cin_no", dt.Rows[i][11].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@invoice_prefix", dt.Rows[i][12].ToString()));
                                        // The branch filter uses global_branch, the same value the
                                        // server query filtered on, not a column of the fetched
                                        // row.
                                        cmd1.Parameters.Add(new SQLiteParameter("@branch", global_branch));
                                        cmd1.ExecuteNonQuery();
                                    }
                                    // Marks the server row whose branch_slno equals the outId of
                                    // the first local outlet row, within this branch. The fetched
                                    // server row is identified only through that local outId.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update outlet_deatils set data_transfer ='updated' where branch_slno = @branch_slno and branch=@global_branch";
                                    // dtb.Rows[0][0] is outId because it is the first column of
                                    // the local SELECT; this holds only while the local table has
                                    // at least one row, which the if above guarantees.
                                    cmd4.Parameters.AddWithValue("@branch_slno", dtb.Rows[0][0].ToString());
                                    cmd4.Parameters.AddWithValue("@global_branch", global_branch);
                                    cmd4.ExecuteNonQuery();
                                }
                            }

                        }
                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                    
                    }
                    // Reached after the inner try, because every exception inside it is caught.
                    // This method closes the connections here instead of in its finally block.
                    conn.Close();
                    connw.Close();
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }

        public void combination()
        {
            // Loads combination rows by comb_id, using the same fetch, look-up, upsert and mark
            // sequence as the settings loader.
            try
            {
                // Rows with effective_from after today are not fetched.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // If the server cannot be opened, the exception passes the TimeoutException
                    // catch unless it is a TimeoutException, and nothing is copied.
                    conn.Open();
                    connw.Open();
                    //connect db

                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Index 0 is comb_id, followed by combination, quantity and price. Quantity
                    // and price are passed on as strings, so the local columns receive the text
                    // form of the server values.
                    cmd.CommandText = "SELECT comb_id,combination,quantity,price FROM combination where ((effective_from<=@t6) and (branch=@global_branch and data_transfer='pending'))";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // An exception from this Fill is outside the inner catches.
                    da.Fill(dt);
                    try
                    {
                        // Per-row work is the same as in the settings loader: one local read, one
                        // local write, then one server update.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT comb_id,combination,quantity,price FROM combination where comb_id=@comb_id", connw))
                            {
                                // The local lookup uses the server's comb_id, so both sides must
                                // share id values for the update branch to be taken.
                                cmde.Parameters.Add(new SQLiteParameter("@comb_id", dt.Rows[i][0].ToString()));
                                DataTable dtb = new DataTable();

                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // A match is updated in place; otherwise a new local row is
                                // inserted with the server's comb_id.
                                if (dtb.Rows.Count > 0)
                                {
                                    // comb_id stays out of the SET list, so the local key is kept
                                    // while the other three columns are replaced.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update combination set combination=@combination,quantity=@quantity,price=@price where comb_id=@comb_id", connw))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@comb_id", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@combination", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@quantity", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@price", dt.Rows[i][3].ToString()));

                                        cmd1.ExecuteNonQuery();
                                    }
                                    // Runs only after the local update succeeded; if the update
                                    // threw, control jumps to the catches and the server row stays
                                    // pending.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update combination set data_transfer ='updated' where comb_id = @comb_id";
                                    cmd4.Parameters.AddWithValue("@comb_id", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                                else
                                {
                                    // The insert carries comb_id so the next lookup for the same
                                    // id finds this row.
                                    using (SQLiteCommand cmd2 = new SQLiteCommand("insert into  combination (comb_id,combination,quantity,price) values (@comb_id,@combination,@quantity,@price)", connw))
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@comb_id", dt.Rows[i][0].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@combination", dt.Rows[i][1].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@quantity", dt.Rows[i][2].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@price", dt.Rows[i][3].ToString()));

                                        cmd2.ExecuteNonQuery();
                                    }
                                    // Marks the row as transferred after the insert; a failure
                                    // here leaves it pending, and the next call updates the row
                                    // now present locally.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update combination set data_transfer ='updated' where comb_id = @comb_id";
                                    cmd4.Parameters.AddWithValue("@comb_id", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                            }

                        }

                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                        // Disposes the server connection whether the loop finished or stopped
                        // early; the SQLite connection is disposed again by the using block.
                        conn?.Dispose();
                        conn.Close();
                        connw.Close();
                    }
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }
        public void loadusers()
        {
            // Loads users of roleId 2 or 3 for this branch. Other roles are never pulled by this
            // method, so their local rows are neither created nor changed here.
            try
            {
                // Used as the effective_from cut-off, so user changes scheduled for a later day
                // wait until then.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // The server connection opens first; a failure leaves the local database
                    // unopened and the exception passes to the caller unless it is a
                    // TimeoutException.
                    conn.Open();
                    connw.Open();
                    //connect db

                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Sixteen columns are read by index below, from userId at 0 to status at 15.
                    // The password column is copied exactly as the server stores it, with no
                    // change in this code.
                    cmd.CommandText = "SELECT userId,email,password,name,mobile,roleId,isDeleted,createdBy,createdDtm,updatedBy,updatedDtm,branch,branch_id,santhe_branch,prime_id,status FROM users where (((effective_from <=@t6) and (roleId='2' or roleId='3')) and (branch=@global_branch and data_transfer='pending'))";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // A failing server query throws here, outside the inner try.
                    da.Fill(dt);
                    try
                    {
                        // One iteration per pending user; the first exception in any iteration
                        // ends the loop quietly.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The local select names the columns, but only its row count is used
                            // to choose between update and insert.
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT userId,email,password,name,mobile,roleId,isDeleted,createdBy,createdDtm,updatedBy,updatedDtm,branch,branch_id,santhe_branch,prime_id,status FROM users where userId=@userId", connw))
                            {
                                // userId from the server is the match key; a DBNull id becomes an
                                // empty string through ToString.
                                cmde.Parameters.Add(new SQLiteParameter("@userId", dt.Rows[i][0].ToString()));
                                DataTable dtb = new DataTable();

                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // An existing local user is overwritten field by field; a missing
                                // one is inserted.
                                if (dtb.Rows.Count > 0)
                                {
                                    // Every column except userId is replaced, including createdBy
                                    // and createdDtm, so local creation data follows the server.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update users set email=@email,password=@password,name=@name,mobile=@mobile,roleId=@roleId,isDeleted=@isDeleted,createdBy=@createdBy,createdDtm=@createdDtm,updatedBy=@updatedBy,updatedDtm=@updatedDtm,branch=@branch,branch_id=@branch_id,santhe_branch=@santhe_branch,prime_id=@prime_id,status=@status where userId=@userId", connw))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@userId", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@email", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@password", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@name", dt.Rows[i][3].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@mobile", dt.Rows[i][4].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@roleId", dt.Rows[i][5].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@isDeleted", dt.Rows[i][6].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@createdBy", dt.Rows[i][7].ToString()));
                                        // Date and time values are passed as their ToString text,
                                        // so the stored local form depends on the current
                                        // culture's date format.
                                        cmd1.Parameters.Add(new SQLiteParameter("@createdDtm", dt.Rows[i][8].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@updatedBy", dt.Rows[i][9].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@updatedDtm", dt.Rows[i][10].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][11].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@branch_id", dt.Rows[i][12].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@santhe_branch", dt.Rows[i][13].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@prime_id", dt.Rows[i][14].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][15].ToString()));
                                        cmd1.ExecuteNonQuery();
                                    }
                                    // The mark is keyed only on userId; the role and branch
                                    // filters of the fetch do not appear here.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update users set data_transfer ='updated' where userId = @userId";
                                    cmd4.Parameters.AddWithValue("@userId", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                                else
                                {
                                    // Inserts the user with the server's userId so later runs find
                                    // it by the same key.
                                    using (SQLiteCommand cmd2 = new SQLiteCommand("insert into  users (userId,email,password,name,mobile,roleId,isDeleted,createdBy,createdDtm,updatedBy,updatedDtm,branch,branch_id,santhe_branch,prime_id,status) values (@userId,@email,@password,@name,@mobile,@roleId,@isDeleted,@createdBy,@createdDtm,@updatedBy,@updatedDtm,@branch,@branch_id,@santhe_branch,@prime_id,@status)", connw))
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@userId", dt.Rows[i][0].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@email", dt.Rows[i][1].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@password", dt.Rows[i][2].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@name", dt.Rows[i][3].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@mobile", dt.Rows[i][4].ToString()));
                                        // roleId is stored as fetched; because of the filter above
                                        // it is always 2 or 3 when it comes from this method.
                                        cmd2.Parameters.Add(new SQLiteParameter("@roleId", dt.Rows[i][5].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@isDeleted", dt.Rows[i][6].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@createdBy", dt.Rows[i][7].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@createdDtm", dt.Rows[i][8].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@updatedBy", dt.Rows[i][9].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@updatedDtm", dt.Rows[i][10].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][11].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@branch_id", dt.Rows[i][12].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@santhe_branch", dt.Rows[i][13].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@prime_id", dt.Rows[i][14].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][15].ToString()));
                                
                                        cmd2.ExecuteNonQuery();
                                    }
                                    // Same mark as the update branch.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update users set data_transfer ='updated' where userId = @userId";
                                    cmd4.Parameters.AddWithValue("@userId", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                            }

                        }

                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                        // Closes the SQLite connection before the server connection here. The
                        // using block still disposes the SQLite connection.
                        conn?.Dispose();
                        connw.Close();
                        conn.Close();
                    }
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }

        public void loadcategory()
        {
            // Loads product_category rows. The server code column is matched against the local
            // pr_cat_id, and the server row is marked by that code together with its branch.
            try
            {
                // Today's date as the effective_from limit.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // Both opens happen before any try that handles general exceptions, so open
                    // failures reach the caller.
                    conn.Open();
                    connw.Open();
                    //connect db

                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Sets a 30-second limit for the server select; this is the only loader that
                    // sets CommandTimeout, and the others use the provider default.
                    cmd.CommandTimeout = 30;
                    // Column 0 is pr_cat_code and column 5 is branch. Both are used again when the
                    // row is marked on the server.
                    cmd.CommandText = "SELECT pr_cat_code, pr_cat_name, discount, cr_discount, status,branch,combination,combo_qty_limit FROM product_category where effective_from <=@t6 and data_transfer='pending' and branch=@global_branch";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);

                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // A failure in this Fill escapes the inner try.
                    da.Fill(dt);
                    try
                    {
                        // One pass per pending category; an exception ends the loop and leaves the
                        // remaining categories pending.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT pr_cat_id, pr_cat_name, discount, cr_discount, status,branch,combination,combo_qty_limit FROM product_category where pr_cat_id =@pr_cat_id", connw))
                            {
                                // The server's pr_cat_code is looked up as the local pr_cat_id, so
                                // the local id column holds the server code.
                                cmde.Parameters.Add(new SQLiteParameter("@pr_cat_id", dt.Rows[i][0].ToString()));
                                DataTable dtb = new DataTable();

                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // A matching local category is updated; otherwise it is inserted
                                // with the code as its id.
                                if (dtb.Rows.Count > 0)
                                {
                                    // The update leaves branch unchanged: index 5 is skipped in
                                    // the parameters below and branch is set only on insert.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update product_category set pr_cat_name=@pr_cat_name, "
                                        + "discount=@discount, "
                                        + "cr_discount=@cr_discount, "
                                        + "status=@status,"
                                        + "combination=@combination,"
                                        + "combo_qty_limit=@combo_qty_limit"
                                        + " where pr_cat_id=@pr_cat_id", connw))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@pr_cat_id", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@pr_cat_name", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@discount", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@cr_discount", dt.Rows[i][3].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][4].ToString()));
                                        // Index 6 is combination, and index 5 is not bound here
                                        // because branch has no place in this SET list.
                                        cmd1.Parameters.Add(new SQLiteParameter("@combination", dt.Rows[i][6].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@combo_qty_limit", dt.Rows[i][7].ToString()));
                                        cmd1.ExecuteNonQuery();
                                    }

                                    // Marks by code and the row's own branch value; because the
                                    // fetch filtered on global_branch, this equals global_branch.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update product_category set data_transfer ='updated' where pr_cat_code = @pr_cat_code  and branch=@branch";
                                    cmd4.Parameters.AddWithValue("@pr_cat_code", dt.Rows[i][0].ToString());
                                    cmd4.Parameters.AddWithValue("@branch", dt.Rows[i][5].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                                else
                                {
                                    // The insert is the only place where a local category receives
                                    // its branch.
                                    using (SQLiteCommand cmd2 = new SQLiteCommand("insert into  product_category (pr_cat_id, pr_cat_name, discount, cr_discount, status,branch,combination,combo_qty_limit) values (@pr_cat_id, @pr_cat_name, @discount, @cr_discount, @status,@branch,@combination,@combo_qty_limit)", connw))
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@pr_cat_id", dt.Rows[i][0].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@pr_cat_name", dt.Rows[i][1].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@discount", dt.Rows[i][2].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@cr_discount", dt.Rows[i][3].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][4].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][5].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@combination", dt.Rows[i][6].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@combo_qty_limit", dt.Rows[i][7].ToString()));
                                        cmd2.ExecuteNonQuery();
                                    }
                                    // Same mark as in the update branch.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update product_category set data_transfer ='updated' where pr_cat_code = @pr_cat_code  and branch=@branch";
                                    cmd4.Parameters.AddWithValue("@pr_cat_code", dt.Rows[i][0].ToString());
                                    cmd4.Parameters.AddWithValue("@branch", dt.Rows[i][5].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                            }

                        }

                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                        // Disposes the server connection after the loop, whether it finished or
                        // stopped early.
                        conn?.Dispose();
                        conn.Close();
                        connw.Close();
                    }
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }

        public void loadproducts()
        {
            // Loads products once per local product_category row. Each pass runs the same
            // pending-product query, so rows marked in an earlier pass no longer match and later
            // passes only find products that are still pending.
            try
            {
                // Products with effective_from after today are not fetched.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + ";  Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // Opens the server connection first; a failure there escapes before any
                    // product work starts.
                    conn.Open();
                    connw.Open();
                    //connect db

                    using (SQLiteCommand cmdw = new SQLiteCommand("SELECT * FROM product_category", connw))
                    {
                        // Fill runs outside the try below, so an error reading the local category
                        // table reaches the outer catch and then the caller unless it is a
                        // TimeoutException.
                        DataTable dtw = new DataTable();
                        SQLiteDataAdapter daw = new SQLiteDataAdapter(cmdw);
                        daw.Fill(dtw);
                        try
                        {
                            // Holds the message of the most recent product failure; null means
                            // every product in every pass was stored.
                            string skipped = null;
                            // An empty local category table means the body never runs, so no
                            // products are fetched and flagproduct is not reset.
                            for (int i = 0; i < dtw.Rows.Count; i++)
                            {
                                MySqlCommand cmd = conn.CreateCommand();
                                cmd.CommandType = CommandType.Text;
                                // The branch filter also takes rows whose branch is 'fdelivery'.
                                // There are 29 columns read by index: 0 is pr_id, 15 is
                                // product_stock and 25 is qty_sales_type, with the rest in SELECT
                                // order.
                                cmd.CommandText = "SELECT pr_id,product_name,hsn_code,product_no,product_code,uom,basic_rate,basic_tax_percent,basic_tax_amount,sgst_tax,sgst_tax_amount,cgst_tax,cgst_tax_amount,price,discount_perc,product_stock,product_status,pr_cat_id,branch,token,tokengroup,social_order,sales_item_type,combination,product_type,qty_sales_type,stock_limit,sorting_order,product_image_path FROM product where data_transfer='pending' and (branch=@global_branch or branch ='fdelivery') and effective_from <=@t6";
                                cmd.Parameters.AddWithValue("@global_branch", global_branch);
                                cmd.Parameters.AddWithValue("@t6", t6);
                                DataTable dt = new DataTable();
                                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                                // A server error here is not covered by the per-product try. It is
                                // caught by the outer catch, which shows a warning and ends all
                                // remaining passes.
                                da.Fill(dt);

                                // Each product has its own try, so one failing product does not
                                // stop the others in the pass.
                                for (int z = 0; z < dt.Rows.Count; z++)
                                {
                                    try
                                    {
                                    // Fetches the local copy of the product by pr_id; its column
                                    // 15 is the current local stock.
                                    using (SQLiteCommand cmde = new SQLiteCommand("SELECT pr_id,product_name,hsn_code,product_no,product_code,uom,basic_rate,basic_tax_percent,basic_tax_amount,sgst_tax,sgst_tax_amount,cgst_tax,cgst_tax_amount,price,discount_perc,product_stock,product_status,pr_cat_id,branch,token,tokengroup,social_order,sales_item_type,combination,product_type,qty_sales_type,stock_limit,sorting_order,product_image_path FROM product where pr_id=@pr_id", connw))
                                    {
                                        cmde.Parameters.Add(new SQLiteParameter("@pr_id", dt.Rows[z][0].ToString()));
                                        DataTable dtb = new DataTable();

                                        SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                        dad.Fill(dtb);
                                        // If the product exists locally it is updated, with
                                        // special handling for stock; otherwise it is inserted
                                        // with the server stock.
                                        if (dtb.Rows.Count > 0)
                                        {
                                            // o is computed before the qty_sales_type test, so a
                                            // DBNull or non-numeric stock on either side throws
                                            // here and skips the product even when o would not be
                                            // used. For example, server stock 10 and local stock 4
                                            // give o = 14.
                                            double o = 0;
                                            o = System.Convert.ToDouble(dt.Rows[z][15]) + System.Convert.ToDouble(dtb.Rows[0][15]);

                                            using (SQLiteCommand cmd1 = new SQLiteCommand("update product set product_name=@product_name, "
                                                + "hsn_code=@hsn_code, "
                                                + "product_no=@product_no, "
                                                + "product_code=@product_code, "
                                                + "uom=@uom, "
                                                + "basic_rate=@basic_rate, "
                                                + "basic_tax_percent=@basic_tax_percent,"
                                                + "basic_tax_amount=@basic_tax_amount, "
                                                + "sgst_tax=@sgst_tax, "
                                                + "sgst_tax_amount=@sgst_tax_amount, "
                                                + "cgst_tax=@cgst_tax, "
                                                + "cgst_tax_amount=@cgst_tax_amount, "
                                                + "price=@price, "
                                                + "discount_perc=@discount_perc, "
                                                + "product_stock=@product_stock,"
                                                + "product_status=@product_status, "
                                                + "pr_cat_id=@pr_cat_id,"
                                                + "branch=@branch,"
                                                + "token=@token,"
                                                + "tokengroup=@tokengroup,"
                                                + "social_order=@social_order,"
                                                + "sales_item_type=@sales_item_type,"
                                                + "combination=@combination,"
                                                + "product_type=@product_type,"
                                                + "qty_sales_type=@qty_sales_type,"
                                                + "stock_limit=@stock_limit,"
                                                + "sorting_order=@sorting_order,"
                                                + "product_image_path=@product_image_path"
                                                + " where pr_id=@pr_id", connw))
                                            {
                                                cmd1.Parameters.Add(new SQLiteParameter("@pr_id", dt.Rows[z][0].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@product_name", dt.Rows[z][1].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@hsn_code", dt.Rows[z][2].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@product_no", dt.Rows[z][3].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@product_code", dt.Rows[z][4].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@uom", dt.Rows[z][5].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@basic_rate", dt.Rows[z][6].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@basic_tax_percent", dt.Rows[z][7].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@basic_tax_amount", dt.Rows[z][8].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax", dt.Rows[z][9].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", dt.Rows[z][10].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax", dt.Rows[z][11].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", dt.Rows[z][12].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@price", dt.Rows[z][13].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@discount_perc", dt.Rows[z][14].ToString()));
                                 
                                                // When qty_sales_type is "1", the server stock is
                                                // added to the local stock, as in the 10 + 4 = 14
                                                // example above. Any other value keeps the local
                                                // stock unchanged.
                                                if (dt.Rows[z][25].ToString()=="1")
                                                {
                                                    cmd1.Parameters.Add(new SQLiteParameter("@product_stock", o));
                                                }
                                                else
                                                {
                                                    // Here the server's product_stock is ignored, so
                                                    // local stock stays whatever the till has recorded.
                                                    cmd1.Parameters.Add(new SQLiteParameter("@product_stock", dtb.Rows[0][15].ToString()));
                                                }

                                                cmd1.Parameters.Add(new SQLiteParameter("@product_status", dt.Rows[z][16].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@pr_cat_id", dt.Rows[z][17].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[z][18].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@token", dt.Rows[z][19].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@tokengroup", dt.Rows[z][20].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@social_order", dt.Rows[z][21].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@sales_item_type", dt.Rows[z][22].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@combination", dt.Rows[z][23].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@product_type", dt.Rows[z][24].ToString()));
                                                // qty_sales_type itself is copied from the server,
                                                // so a change on the server decides how stock is
                                                // handled on the next pending transfer.
                                                cmd1.Parameters.Add(new SQLiteParameter("@qty_sales_type", dt.Rows[z][25].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@stock_limit", dt.Rows[z][26].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@sorting_order", dt.Rows[z][27].ToString()));
                                                cmd1.Parameters.Add(new SQLiteParameter("@product_image_path", dt.Rows[z][28].ToString()));
                                                cmd1.ExecuteNonQuery();
                                            }
                                            // Along with the transfer mark, the server's
                                            // stock_status is set to '0' for this product; this
                                            // happens after the local write succeeds.
                                            MySqlCommand cmd4 = conn.CreateCommand();
                                            cmd4.CommandType = CommandType.Text;
                                            cmd4.CommandText = "update product set data_transfer ='updated',stock_status='0' where pr_id = @pr_id";
                                            cmd4.Parameters.AddWithValue("@pr_id", dt.Rows[z][0].ToString());
                                            cmd4.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            // A new local product takes the server stock as is,
                                            // with no addition, because there is no local stock to
                                            // combine.
                                            using (SQLiteCommand cmd2 = new SQLiteCommand("insert into  product (pr_id, product_name, hsn_code, product_no, product_code, uom, basic_rate, basic_tax_percent, basic_tax_amount, sgst_tax, sgst_tax_amount, cgst_tax, cgst_tax_amount, price, discount_perc, product_stock, product_status, pr_cat_id,branch,token,tokengroup,social_order,sales_item_type,combination,product_type,qty_sales_type,stock_limit,sorting_order,product_image_path) values (@pr_id,@product_name,@hsn_code,@product_no,@product_code,@uom,@basic_rate,@basic_tax_percent,@basic_tax_amount,@sgst_tax,@sgst_tax_amount,@cgst_tax,@cgst_tax_amount,@price,@discount_perc,@product_stock,@product_status,@pr_cat_id,@branch,@token,@tokengroup,@social_order,@sales_item_type,@combination,@product_type,@qty_sales_type,@stock_limit,@sorting_order,@product_image_path)", connw))
                                            {
                                                cmd2.Parameters.Add(new SQLiteParameter("@pr_id", dt.Rows[z][0].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_name", dt.Rows[z][1].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@hsn_code", dt.Rows[z][2].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_no", dt.Rows[z][3].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_code", dt.Rows[z][4].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@uom", dt.Rows[z][5].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@basic_rate", dt.Rows[z][6].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@basic_tax_percent", dt.Rows[z][7].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@basic_tax_amount", dt.Rows[z][8].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax", dt.Rows[z][9].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", dt.Rows[z][10].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax", dt.Rows[z][11].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", dt.Rows[z][12].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@price", dt.Rows[z][13].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@discount_perc", dt.Rows[z][14].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_stock", dt.Rows[z][15].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_status", dt.Rows[z][16].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@pr_cat_id", dt.Rows[z][17].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[z][18].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@token", dt.Rows[z][19].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@tokengroup", dt.Rows[z][20].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@social_order", dt.Rows[z][21].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@sales_item_type", dt.Rows[z][22].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@combination", dt.Rows[z][23].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_type", dt.Rows[z][24].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@qty_sales_type", dt.Rows[z][25].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@stock_limit", dt.Rows[z][26].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@sorting_order", dt.Rows[z][27].ToString()));
                                                cmd2.Parameters.Add(new SQLiteParameter("@product_image_path", dt.Rows[z][28].ToString()));
                                                cmd2.ExecuteNonQuery();
                                            }
                                            // Same server mark, including stock_status='0', as in
                                            // the update branch.
                                            MySqlCommand cmd4 = conn.CreateCommand();
                                            cmd4.CommandType = CommandType.Text;
                                            cmd4.CommandText = "update product set data_transfer ='updated',stock_status='0' where pr_id = @pr_id";
                                            cmd4.Parameters.AddWithValue("@pr_id", dt.Rows[z][0].ToString());
                                            cmd4.ExecuteNonQuery();
                                        }
                                    }
                                    }
                                    catch (Exception pe)
                                    {
                                        // A product that cannot be stored stays pending on the server and the rest still load.
                                        skipped = pe.Message;
                                    }
                                }
                                // Sets the inherited flagproduct field to 0 at the end of every
                                // category pass, whether or not any product was loaded.
                                flagproduct = 0;
                            }
                            // Shows one warning after all passes, with only the last failure
                            // message, even when several products were skipped.
                            if (skipped != null)
                            {
                                MessageBox.Show("Some products were not loaded: " + skipped, "Product sync", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        catch (System.ArgumentNullException ae)
                        {

                        }
                        catch (System.Net.WebException aw)
                        {

                        }
                        catch (System.Net.Sockets.SocketException ase)
                        {

                        }
                        catch (Exception ase)
                        {
                            // Reached when a server fetch or another step outside the per-product
                            // try throws. Products stored before that point stay stored and
                            // marked.
                            MessageBox.Show("Product sync stopped before all products were loaded: " + ase.Message, "Product sync", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        finally
                        {
                            // Disposes the server connection after the passes, whether they
                            // finished or stopped early.
                            conn?.Dispose();
                            conn.Close();
                            connw.Close();
                        }
                    }
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }

        public void loadcredit()
        {
            // Loads credit_customer rows by cust_id, using the same fetch, look-up, upsert and
            // mark sequence as the other id-keyed loaders.
            try
            {
                // Customers whose effective_from is after today are not fetched.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // Connection failures here pass the TimeoutException catch unless they are
                    // that type.
                    conn.Open();
                    connw.Open();
                    //connect db


                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Column 0 is cust_id and columns 1 to 6 follow this order in the parameters
                    // below. branch is copied from the row, not from global_branch.
                    cmd.CommandText = "SELECT cust_id, cust_name, phone_number, gst_no,branch, status,cust_address FROM credit_customer where ((effective_from <=@t6) and (branch=@global_branch and data_transfer='pending'))";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // Server query failures are not handled by the inner catches.
                    da.Fill(dt);
                    try
                    {
                        // Stops at the first failing customer and leaves that customer and all
                        // later ones pending.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT cust_id, cust_name, phone_number, gst_no,branch, status,cust_address FROM credit_customer where cust_id=@cust_id", connw))
                            {
                                // The server cust_id is the local match key.
                                cmde.Parameters.Add(new SQLiteParameter("@cust_id", dt.Rows[i][0].ToString()));
                                DataTable dtb = new DataTable();
                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // An existing customer is overwritten; otherwise it is inserted.
                                if (dtb.Rows.Count > 0)
                                {
                                    // Every column except cust_id is replaced, including branch
                                    // and status.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update credit_customer set cust_name = @cust_name, phone_number = @phone_number, gst_no = @gst_no,branch = @branch, status = @status,cust_address=@cust_address where cust_id=@cust_id", connw))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@cust_id", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@cust_name", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@phone_number", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@gst_no", dt.Rows[i][3].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][4].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][5].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@cust_address", dt.Rows[i][6].ToString()));
                                        cmd1.ExecuteNonQuery();

                                    }
                                    // Marked only after the local update succeeds.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update credit_customer set data_transfer ='updated' where cust_id = @cust_id";
                                    cmd4.Parameters.AddWithValue("@cust_id", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                                else
                                {
                                    // Inserts with the server's cust_id so later lookups by the
                                    // same id succeed.
                                    using (SQLiteCommand cmd2 = new SQLiteCommand("INSERT INTO credit_customer(cust_id, cust_name, phone_number, gst_no,branch, status,cust_address) VALUES (@cust_id,@cust_name,@phone_number,@gst_no,@branch,@status,@cust_address)", connw))
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@cust_id", dt.Rows[i][0].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@cust_name", dt.Rows[i][1].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@phone_number", dt.Rows[i][2].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@gst_no", dt.Rows[i][3].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][4].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][5].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@cust_address", dt.Rows[i][6].ToString()));
                                        cmd2.ExecuteNonQuery();
                                    }
                                    // Same mark as the update branch.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update credit_customer set data_transfer ='updated' where cust_id = @cust_id";
                                    cmd4.Parameters.AddWithValue("@cust_id", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                            }

                        }
                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                        // Disposes the server connection after the loop; the SQLite connection is
                        // disposed when the using block ends.
                        conn?.Dispose();
                        conn.Close();
                        connw.Close();
                    }
                }
            }

            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }

        public void loadmaster()
        {
            // Loads masters_creation rows by masterId, using the same sequence as the other
            // id-keyed loaders.
            try
            {
                // Rows with a later effective_from are left pending.
                string t6 = DateTime.Now.ToString("yyyy-MM-dd");
                MySqlConnection conn = new MySqlConnection("Database='" + server_db_name + "'" + ";Port=3306" + ";Data Source='" + server_db_host + "';User Id='" + server_user_name + "'" + ";Password='" + server_db_password + "'" + ";SslMode=Required" + ";Convert Zero Datetime=True" + "; Connect Timeout=20");
                using (SQLiteConnection connw = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    //connect db
                    conn.Close();
                    connw.Close();

                    // If the server open fails, neither database is changed.
                    conn.Open();
                    connw.Open();
                    //connect db

                    MySqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // Column 0 is masterId; columns 1 to 5 are masters_status, master_details,
                    // status, branch and master_image_path in that order.
                    cmd.CommandText = "SELECT masterId,masters_status,master_details,status,branch,master_image_path FROM masters_creation where ((effective_from<=@t6) and (branch=@global_branch and data_transfer='pending'))";
                    cmd.Parameters.AddWithValue("@t6", t6);
                    cmd.Parameters.AddWithValue("@global_branch", global_branch);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    // A Fill failure escapes the inner catches.
                    da.Fill(dt);
                    try
                    {
                        // The first exception in an iteration ends the loop silently.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Only the row count of this lookup is used.
                            using (SQLiteCommand cmde = new SQLiteCommand("SELECT * FROM masters_creation where masterId=@masterId", connw))
                            {
                                // The server masterId is the local key; a DBNull id becomes an
                                // empty string.
                                cmde.Parameters.Add(new SQLiteParameter("@masterId", dt.Rows[i][0].ToString()));
                                DataTable dtb = new DataTable();

                                SQLiteDataAdapter dad = new SQLiteDataAdapter(cmde);
                                dad.Fill(dtb);
                                // An existing master row is updated; a missing one is inserted.
                                if (dtb.Rows.Count > 0)
                                {
                                    // masterId stays out of the SET list; master_image_path is
                                    // copied as text and no file is read or copied here.
                                    using (SQLiteCommand cmd1 = new SQLiteCommand("update masters_creation set masters_status=@masters_status, "
                                        + "master_details=@master_details, "
                                        + " status=@status, "
                                        + "branch=@branch,"
                                        + "master_image_path=@master_image_path"
                                        + " where masterId=@masterId", connw))
                                    {
                                        cmd1.Parameters.Add(new SQLiteParameter("@masterId", dt.Rows[i][0].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@masters_status", dt.Rows[i][1].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@master_details", dt.Rows[i][2].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][3].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][4].ToString()));
                                        cmd1.Parameters.Add(new SQLiteParameter("@master_image_path", dt.Rows[i][5].ToString()));
                                        cmd1.ExecuteNonQuery();
                                    }
                                    // Sets the server row to updated only after the local write.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update masters_creation set data_transfer ='updated' where masterId = @masterId";
                                    cmd4.Parameters.AddWithValue("@masterId", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                                else
                                {
                                    // Inserts with the server's masterId.
                                    using (SQLiteCommand cmd2 = new SQLiteCommand("insert into  masters_creation (masterId, masters_status, master_details,status,branch,master_image_path) values (@masterId, @masters_status, @master_details, @status,@branch,@master_image_path)", connw))
                                    {
                                        cmd2.Parameters.Add(new SQLiteParameter("@masterId", dt.Rows[i][0].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@masters_status", dt.Rows[i][1].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@master_details", dt.Rows[i][2].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@status", dt.Rows[i][3].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@branch", dt.Rows[i][4].ToString()));
                                        cmd2.Parameters.Add(new SQLiteParameter("@master_image_path", dt.Rows[i][5].ToString()));
                                        cmd2.ExecuteNonQuery();
                                    }
                                    // Same mark as the update branch.
                                    MySqlCommand cmd4 = conn.CreateCommand();
                                    cmd4.CommandType = CommandType.Text;
                                    cmd4.CommandText = "update masters_creation set data_transfer ='updated' where masterId = @masterId";
                                    cmd4.Parameters.AddWithValue("@masterId", dt.Rows[i][0].ToString());
                                    cmd4.ExecuteNonQuery();
                                }
                            }

                        }

                    }
                    catch (System.ArgumentNullException ae)
                    {

                    }
                    catch (System.Net.WebException aw)
                    {

                    }
                    catch (System.Net.Sockets.SocketException ase)
                    {

                    }
                    catch (Exception ase)
                    {

                    }
                    finally
                    {
                        // Disposes the server connection after the loop; the using block disposes
                        // the SQLite connection.
                        conn?.Dispose();
                        conn.Close();
                        connw.Close();
                    }
                }
            }
            catch (TimeoutException ex)
            {
            }
            finally
            {

            }
        }
    }
}
