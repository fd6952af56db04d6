// Stand-in for the .NET Framework's installutil.exe, the host that runs an assembly's [RunInstaller(true)] installers
// (System.Configuration.Install). Mono's /usr/lib/mono/4.5/installutil.exe can't stand in: it takes no /name=value
// parameters and gives the installers no Context, and Mono's InstallContext(logFile, commandLine) parses nothing.
//   mcs -r:System.Configuration.Install installutil.cs
//   mono installutil.exe [/u | /uninstall] [/name=value ...] ASSEMBLY
// As installutil does, it hands each installer an InstallContext whose Parameters hold the /name=value options and
// "assemblypath" (the assembly's full path); then it runs Install and Commit (Rollback if Install throws), or Uninstall.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

static class InstallUtil
{
    static int Main(string[] args)
    {
        bool uninstall = false;
        string path = null;
        InstallContext context = new InstallContext(null, new string[0]);
        foreach (string arg in args)
        {
            if (arg == "/u" || arg == "/uninstall" || arg == "-u" || arg == "-uninstall")
                uninstall = true;
            else if (arg.StartsWith("/") || arg.StartsWith("-"))
            {
                int eq = arg.IndexOf('=');
                context.Parameters[eq < 0 ? arg.Substring(1) : arg.Substring(1, eq - 1)] = eq < 0 ? "true" : arg.Substring(eq + 1);
            }
            else
                path = Path.GetFullPath(arg);
        }
        if (path == null)
        {
            Console.Error.WriteLine("usage: installutil [/u] [/name=value ...] ASSEMBLY");
            return 1;
        }
        context.Parameters["assemblypath"] = path;
        foreach (Type type in Assembly.LoadFrom(path).GetTypes())
        {
            RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
            if (!type.IsSubclassOf(typeof(Installer)) || run == null || !run.RunInstaller) continue;
            Installer installer = (Installer)Activator.CreateInstance(type);
            installer.Context = context;
            Hashtable state = new Hashtable();
            try
            {
                if (uninstall)
                    installer.Uninstall(state);
                else
                {
                    try { installer.Install(state); }
                    catch (Exception) { installer.Rollback(state); throw; }
                    installer.Commit(state);
                }
                Console.WriteLine((uninstall ? "Uninstalled " : "Installed ") + type.FullName);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(type.FullName + ": " + e);
                return 1;
            }
        }
        return 0;
    }
}
