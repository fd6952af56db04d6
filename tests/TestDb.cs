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
    }
}
