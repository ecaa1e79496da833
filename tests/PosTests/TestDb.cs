using System.Configuration;
using System.Data.SQLite;
using System.IO;

namespace PosTests
{
    /// <summary>A fresh local database, made from the schema the program ships, where App.config points.</summary>
    static class TestDb
    {
        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "PointOfSales.slnx"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        public static void Create(params string[] statements)
        {
            // Under the test host Mono's System.Web, asked for its encoder by HttpUtility (the SMS texts), puts its own
            // configuration in place (a web one, without this test's connection string); an encoder set beforehand keeps it out.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
            var builder = new SQLiteConnectionStringBuilder(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString);
            SQLiteConnection.ClearAllPools();
            if (File.Exists(builder.DataSource)) File.Delete(builder.DataSource);
            Execute(File.ReadAllText(Path.Combine(RepoRoot, "002_PointOfSales", "local_schema.sql")));
            foreach (var sql in statements) Execute(sql);
        }

        public static void Execute(string sql, params SQLiteParameter[] parameters)
        {
            using (var con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                con.Open();
                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddRange(parameters);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static object Scalar(string sql)
        {
            using (var con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                con.Open();
                using (var cmd = new SQLiteCommand(sql, con)) return cmd.ExecuteScalar();
            }
        }
    }
}
