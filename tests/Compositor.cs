using System.Diagnostics;

namespace System.Runtime.CompilerServices
{
    // net48 lacks it; the compiler runs a method so marked when the tests' assembly is first used
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace PcLink.Tests
{
    /// <summary>The tests' display gets a compositing manager, as a desktop has: without one X11 draws the half-transparent
    /// forms (the avatar dialog's overlays) opaque. Debian's xcompmgr, started once in each test process on $DISPLAY;
    /// it ends by itself when one already runs there, and with the display.</summary>
    static class Compositor
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            Process.Start(new ProcessStartInfo("xcompmgr") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }
    }
}
