/*
 * Declares public static fields on the form class. Being static, each has one copy per process,
 * shared by every FormSanthe instance and by any other code that reads or writes it.
 */
using Advance_Credit_Order;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace PointOfSales
{
    public partial class FormSanthe : Form
    {
        /// <summary>
        /// Integer flags and counters start at zero. Their values persist across form instances for
        /// the life of the process.
        /// </summary>
        public static int flagbtnswiggy = 0;
        public static string global_branch = string.Empty;
        public static string global_outno = string.Empty;
        /// <summary>
        /// These server fields start as empty strings, not null, so a read before any assignment
        /// yields an empty value.
        /// </summary>
        public static string server_db_name = string.Empty;
        public static string server_user_name = string.Empty;
        public static string server_db_password = string.Empty;
        public static string server_db_host = string.Empty;
        public static string login_branch_title = string.Empty;
        public static int cashierno = 0;
        public static int last_insert_id = 0;
        public static int flagPrinted = 0;
    }
}
