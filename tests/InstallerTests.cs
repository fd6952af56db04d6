/*
 * Runs the installer class directly, as installutil would, on a copy of the built program and its
 * config in a temporary folder. Install and Commit run with a language parameter, then the program
 * is started on the installed database, then Uninstall runs. The test checks the language written
 * into the copied config, that the next start uses that language, and which entries Uninstall
 * leaves in the folder.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using NewPCLink;
using Xunit;

namespace PcLink.Tests
{
    // The installer's actions: Installer1 run as installutil runs it, with an InstallContext whose Parameters
    // hold the command line's /par1 and the program's "assemblypath", on a copy of the built program in a folder of its own.
    public class InstallerTests
    {
        /// <summary>
        /// The context carries the program path as assemblypath and, when given, the language as
        /// par1; null leaves par1 out, as an uninstall command line does.
        /// </summary>
        static Installer1 Installer(string exe, string language)
        {
            Installer1 installer = new Installer1();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = exe;
            if (language != null) installer.Context.Parameters["par1"] = language;
            return installer;
        }

        [Fact]
        public void InstallSetsTheLanguageTheProgramStartsWithAndUninstallRemovesItsData()
        {
            // A new folder for each run, deleted in finally whatever the outcome.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "InstallerTests_" + Guid.NewGuid().ToString("N"))).FullName;
            string exe = Path.Combine(dir, "NewPCLink.exe");
            try
            {
                // The installer edits the copy's config, so the built program's own config stays
                // unchanged.
                File.Copy(typeof(MainForm).Assembly.Location, exe);
                File.Copy(typeof(MainForm).Assembly.Location + ".config", exe + ".config");
                TestDb.Fresh();
                // The installer's database sits in a data folder beside the program and starts as
                // a copy of a fresh test database.
                string db = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "TeldalorData")).FullName, "Result.teldalor_sql");
                File.Copy(TestDb.FilePath, db);

                // installutil /par1=3 NewPCLink.exe: Install, then Commit
                Hashtable state = new Hashtable();
                Installer1 installer = Installer(exe, "3");
                installer.Install(state);
                installer.Commit(state);
                string config = File.ReadAllText(exe + ".config");
                // The language number is written to the Config1 setting; the pattern allows spaces
                // before the closing slash.
                Assert.Matches("<add key=\"Config1\" value=\"3\" */>", config);
                Assert.Contains("<NetFx40_LegacySecurityPolicy enabled=\"true\" />", config);
                // Drops SQLite's pooled connections so no open handle blocks copying over the
                // database file.
                SQLiteConnection.ClearAllPools();

                // the next start of the program (on that database) is in Swedish, language 3
                File.Copy(db, TestDb.FilePath, true);
                TestApp.Run(form =>
                {
                    Assert.Equal(3, NewPCLink.Properties.Settings.Default.LangNo);
                    Assert.Equal("sv", MainForm.APPLang);
                });

                // installutil /u NewPCLink.exe
                File.WriteAllText(Path.Combine(dir, "MyLink.zip"), "");
                File.WriteAllText(Path.Combine(dir, "update.xml"), "");
                File.WriteAllText(Path.Combine(dir, "language.txt"), "");
                File.WriteAllText(Path.Combine(dir, "config.txt"), Path.Combine(dir, "language.txt") + "\n");
                Installer(exe, null).Uninstall(new Hashtable());
                // Ordinal sort keeps the expected order independent of culture;
                // GetFileSystemEntries also lists folders, so the data folder must be gone too.
                Assert.Equal(new[] { "NewPCLink.exe", "NewPCLink.exe.config", "config.txt" }, Array.ConvertAll(Directory.GetFileSystemEntries(dir), Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
