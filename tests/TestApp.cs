using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NewPCLink;

namespace PcLink.Tests
{
    /// <summary>Runs the program as Program.Main starts it, and a test's steps on its UI thread once MainForm is shown.</summary>
    static class TestApp
    {
        public static void Run(Action<MainForm> steps, int timeoutSeconds = 120)
        {
            Exception error = null;
            bool done = false;
            Thread ui = new Thread(() =>
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    Application.Idle -= idle;
                    try { steps(form); done = true; }
                    catch (Exception ex) { error = ex; }
                    finally { form.Close(); }
                };
                Application.Idle += idle;
                // as in a fresh process: no MainForm.Default of an earlier run, and (Mono keeps one control for every UI
                // thread's posted callbacks, made on the first) posted callbacks such as WebClient's come to this thread
                typeof(MainForm).GetField("defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                FieldInfo invoke = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
                if (invoke != null) { Control poster = new Control(); poster.CreateControl(); invoke.SetValue(null, poster); }
                try
                {
                    typeof(MainForm).Assembly.GetType("NewPCLink.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                catch (Exception ex) { error = error ?? ex; }
                Application.Idle -= idle;
                // forms a step left open (a dialog's shade, say) would stay in Application.OpenForms for the next test
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList()) open.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!ui.Join(TimeSpan.FromSeconds(timeoutSeconds)))
            {
                ui.Abort();   // a hung window loop would hold up the tests after this one
                throw new TimeoutException("the program did not finish the steps");
            }
            if (error != null)
                throw new Exception("in the program: " + error.Message, error);
            if (!done)
                throw new Exception("the main window was never shown");
        }

        /// <summary>Lets the UI thread handle what is pending (clicks, timers, layout) from inside a step.</summary>
        public static void Pump(int milliseconds = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Answers the next visible dialog that matches (ShowDialog blocks the steps) from the UI loop.</summary>
        public static void Answer(Func<Form, bool> which, Action<Form> act)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && which(x));
                if (f == null) return;
                Application.Idle -= idle;
                act(f);
            };
            Application.Idle += idle;
        }

        /// <summary>A field of the object's type or a base type, private ones included.</summary>
        public static FieldInfo Field(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f;
            }
            return null;
        }

        public static object Get(object o, string name) { return Field(o.GetType(), name).GetValue(o); }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }
    }
}
