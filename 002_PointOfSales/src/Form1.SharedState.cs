/*
 * Holds app-wide values as public static fields on the partial Form1 class, so any code can read
 * or overwrite them without a Form1 instance; strings start empty and integers start at zero.
 */
namespace PointOfSales
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Net.NetworkInformation;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        public static int flagbtnswiggy = 0;
        public static string global_branch = string.Empty;
        public static string global_outno = string.Empty;
        /// <summary>
        /// These four server_ fields hold database connection settings and stay empty until
        /// assigned.
        /// </summary>
        public static string server_db_name = string.Empty;
        public static string server_user_name = string.Empty;
        public static string server_db_password = string.Empty;
        public static string server_db_host = string.Empty;
        public static string login_branch_title = string.Empty;
        public static int admin_sms = 0;
        public static int last_insert_id = 0;
        public static int flagPrinted = 0;
        public static int flagTakeaway = 0;
    }
}
