// The updater that the build installs next to the program (MyLink_Update.targets, file version 0.0.0.0) and that the update
// site stand-in (update_server.py) puts in MyLink_Update.zip: the smallest program that shows it ran. It adds
// "MyLink_Update <file version> ran" to MyLink_Update.log next to itself.
using System;
using System.Diagnostics;
using System.IO;

static class MyLinkUpdate
{
    static void Main()
    {
        string exe = typeof(MyLinkUpdate).Assembly.Location;
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "MyLink_Update.log"), "MyLink_Update " + FileVersionInfo.GetVersionInfo(exe).FileVersion + " ran" + Environment.NewLine);
    }
}
