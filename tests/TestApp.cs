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
            MainForm shown = null;
            string left = "";
            Thread ui = new Thread(() =>
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    Application.Idle -= idle;
                    shown = form;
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
                try
                {
                    // answers a step left waiting (for a dialog that never came) would take the next test's dialogs: drop the tests' own
                    object driver = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    foreach (Delegate waiting in ((Delegate)Field(driver.GetType(), "Idle").GetValue(driver))?.GetInvocationList() ?? new Delegate[0])
                        if (waiting.Method.DeclaringType.Assembly == typeof(TestApp).Assembly) Application.Idle -= (EventHandler)waiting;
                    // forms a step left open (a dialog's shade, say) would stay in Application.OpenForms for the next test
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList()) open.Dispose();
                }
                catch (Exception ex) { error = error ?? ex; } // the test host drops what a thread throws
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!ui.Join(TimeSpan.FromSeconds(timeoutSeconds)))
            {
                // a dialog that nobody answers holds the steps: close the program's windows from its own loop, so that this
                // test fails alone; a loop that takes nothing more is aborted, and leaves this test process unable to show windows
                for (int i = 0; i < 20 && ui.IsAlive; i++)
                {
                    try
                    {
                        shown.BeginInvoke((Action)(() =>
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != shown).Reverse().ToList())
                            {
                                left += " " + f.GetType().Name + " '" + f.Text + "'";
                                f.Close();
                            }
                        }));
                    }
                    catch (Exception) { }
                    ui.Join(1000);
                }
                if (ui.IsAlive) ui.Abort();
                throw new TimeoutException("the program did not finish the steps; left open:" + left, error);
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

        /// <summary>Lets the UI thread handle what is pending until the condition holds (at most the seconds given).</summary>
        public static void PumpUntil(Func<bool> done, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Pump(50);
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

        /// <summary>
        /// Answers Mono's file dialog once it shows its folder: types the file's path and presses Open, then does what follows.
        /// Open stops the dialog's thumbnails, and waits for their lock, which the thumbnail thread holds while it waits for
        /// this loop to draw one: the step takes that lock first, so that the two can't wait for each other.
        /// </summary>
        public static void OpenFile(string path, Action then = null)
        {
            Answer(f => Thumbnails(f) != null, f =>
            {
                object thumbnails = Thumbnails(f);
                object gate = Field(thumbnails.GetType(), "lockobject").GetValue(thumbnails);
                while (!Monitor.TryEnter(gate)) Pump(10);
                try
                {
                    All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                }
                finally { Monitor.Exit(gate); }
                then?.Invoke();
            });
        }

        /// <summary>The thumbnail maker of Mono's file dialog, there once the dialog has listed its folder; else null.</summary>
        static object Thumbnails(Form f)
        {
            ListView view = All(f).OfType<ListView>().FirstOrDefault(v => v.GetType().Name == "MWFFileView");
            return view == null ? null : Field(view.GetType(), "thumbCreator").GetValue(view);
        }

        /// <summary>The control's controls, and theirs, all the way down.</summary>
        public static System.Collections.Generic.IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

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
