using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The tests share the program's database file and its static state: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PcLink.Tests
{
    /// <summary>A fresh program database, made from the shipped Result.sql, where DataBase opens it.</summary>
    static class TestDb
    {
        public static string FilePath
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TeldalorData", "Result.teldalor_sql"); }
        }

        public static void Fresh()
        {
            SQLiteConnection.ClearAllPools();
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.Delete(FilePath);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + FilePath))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestDb).Assembly.Location), "Result.sql")), conn))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs SQL on the program's database with @name, value pairs; returns what it selects.</summary>
        public static DataTable Sql(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + FilePath))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd)) da.Fill(table);
            }
            return table;
        }
    }
}
