/*
 * Custom install actions that carry a language value from setup into the installed program and
 * remove generated files on uninstall. Install stores the "par1" parameter in the Config1 app
 * setting of the executable's .config file. Commit, which runs after Install, adds a legacy
 * security policy element to that same .config, reads Config1 back and writes it into the LangNo
 * column of SoftwareSetting in the TeldalorData SQLite database. Uninstall deletes a file named in
 * config.txt, MyLink.zip, update.xml and the TeldalorData folder, each in its own try block so
 * that one failure does not stop the others.
 */
using System;
using System.IO;
using System.Configuration;
using System.Configuration.Install;
using System.Collections;
using System.Xml;
using System.Data.SQLite;
namespace NewPCLink
{
    /// <summary>
    /// RunInstaller(true) lets installer tools find this class and run its overrides during setup.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        public Installer1()
        {
            InitializeComponent();
        }

        public override void Install(System.Collections.IDictionary savedState)
        {
            base.Install(savedState);
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            // "assemblypath" is the full path of the installed executable, so appending ".config"
            // names the configuration file that sits beside it.
            configFile.ExeConfigFilename = Context.Parameters["assemblypath"] + ".config";
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            // The Config1 key must already exist in appSettings, because the indexer returns null
            // for a missing key and this assignment would then throw.
            configuration.AppSettings.Settings["Config1"].Value = Context.Parameters["par1"];
            configuration.Save();
        }
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
            string path = System.IO.Path.GetDirectoryName(Context.Parameters["assemblypath"]);
            try
            {
                // The first line of config.txt is taken as a file path and that file is deleted; a
                // missing config.txt, an empty file or an empty line ends in the empty catch.
                using (StreamReader sLanguageFileName = new StreamReader(System.IO.Path.Combine(path, "config.txt")))
                    System.IO.File.Delete(sLanguageFileName.ReadLine());
            }
            catch { }
            try
            {
                System.IO.File.Delete(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Context.Parameters["assemblypath"]), "MyLink.zip"));
            }
            catch { }
            try
            {
                System.IO.File.Delete(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Context.Parameters["assemblypath"]), "update.xml"));
            }
            catch { }
            // Only a direct child directory named exactly TeldalorData is removed, together with
            // all its contents; other entries in the install folder are left in place.
            System.IO.DirectoryInfo DI = new DirectoryInfo(path);
            FileSystemInfo[] fil = DI.GetFileSystemInfos();
            foreach (FileSystemInfo f in fil)
            {
                if (f is DirectoryInfo)
                {
                    if (f.Name == "TeldalorData")
                    {
                        try
                        {
                            System.IO.Directory.Delete(f.FullName, true);
                        }
                        catch { }
                    }
                }
            }
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);

            ADD_LegacySecurityPolicy();
            string path = System.IO.Path.GetDirectoryName(Context.Parameters["assemblypath"]);

            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Context.Parameters["assemblypath"] + ".config";
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            // This reads back the value Install stored, so Commit relies on Install having already
            // written Config1 to the same .config.
            string sLang = configuration.AppSettings.Settings["Config1"].Value;

            setLang(path + "\\TeldalorData\\Result.teldalor_sql", sLang);
        }

        /// <summary>
        /// Appends a NetFx40_LegacySecurityPolicy element with enabled="true" under
        /// configuration/runtime, creating runtime first if it is absent. If the file has no
        /// top-level configuration element, nothing is changed or saved. No existing policy element
        /// is looked for, so each call adds another one.
        /// </summary>
        private void ADD_LegacySecurityPolicy()
        {
            string strPCLINK = Context.Parameters["assemblypath"] + ".config";

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(strPCLINK);

            // search root node 
            XmlNode rootNode = null;
            foreach (XmlNode singleNode in xmlDoc.ChildNodes)
                if (singleNode.Name == "configuration")
                    rootNode = singleNode;

            if (rootNode != null)
            {
                // search runtime node 
                XmlNode runtimeNode = null;
                foreach (XmlNode singleNode in rootNode.ChildNodes)
                {
                    if (singleNode.Name == "runtime")
                        runtimeNode = singleNode;
                }

                // add runtime node if it is null
                if (runtimeNode == null)
                {
                    XmlNode rootConfiguration = xmlDoc.SelectSingleNode("configuration");
                    XmlElement runtime = xmlDoc.CreateElement("runtime");
                    rootConfiguration.AppendChild(runtime);
                }

                    XmlElement NetFx40_LegacySecurityPolicy = xmlDoc.CreateElement("NetFx40_LegacySecurityPolicy");
                    NetFx40_LegacySecurityPolicy.SetAttribute("enabled", "true");
                    XmlNode runtimeNode2 = xmlDoc.SelectSingleNode("configuration/runtime");
                    runtimeNode2.AppendChild(NetFx40_LegacySecurityPolicy);

                    xmlDoc.Save(strPCLINK);
            }
        }

        /// <summary>
        /// Sets LangNo to sLang in every row of SoftwareSetting, since the UPDATE has no WHERE
        /// clause; a null sLang is stored as NULL.
        /// </summary>
        private void setLang(string sFile, string sLang)
        {
            SQLiteConnection cnnDB = new SQLiteConnection();
            Int32 LangValue = -1;
            string Command1 = "Update SoftwareSetting set " +
                              "  LangNo = @LangNo";
            string strConn = string.Format("Data Source=" + sFile + ";");

            SQLiteCommand sqlDB = new SQLiteCommand(Command1, cnnDB);
            sqlDB.Parameters.AddWithValue("@LangNo", (object)sLang ?? DBNull.Value);
            cnnDB.ConnectionString = strConn;
            if (cnnDB.State == System.Data.ConnectionState.Open)
                cnnDB.Close();

            cnnDB.Open();
            // An error from the update itself is swallowed here, but one from Open above is not
            // caught and reaches Commit's caller.
            try
            {
                LangValue = sqlDB.ExecuteNonQuery();
            }
            catch (Exception)
            {
                LangValue = -1;
            }
            if (cnnDB != null)
                cnnDB.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
