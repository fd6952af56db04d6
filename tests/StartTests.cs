using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NewPCLink;
using NewPCLink.USER;
using Xunit;

namespace PcLink.Tests
{
    // Job 1 (start the app): Program.Main on a fresh database opens MainForm on the add-user page.
    public class StartTests
    {
        [Fact]
        public void ProgramStartsOnAFreshDatabaseWithTheAddUserPage()
        {
            TestDb.Fresh();
            string shown = null;
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                // once the first window is up: note what it shows, then close it so Main returns
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    Application.Idle -= idle;
                    Control page = form is MainForm ? form.Controls.Find("panel1", false)[0].Controls.Cast<Control>().FirstOrDefault() : null;
                    if (page is U_User_Main && page.Controls.Cast<Control>().Any(c => c is U_AddNewUser))
                        shown = "add user";
                    else
                        shown = form.GetType().Name + ": " + (page == null ? string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)) : page.GetType().Name);
                    form.Close();
                };
                Application.Idle += idle;
                try
                {
                    typeof(MainForm).Assembly.GetType("NewPCLink.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the program did not start");
            Assert.Null(error);
            Assert.Equal("add user", shown);
        }
    }
}
