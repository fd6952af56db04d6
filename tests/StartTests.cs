using System.Linq;
using System.Windows.Forms;
using NewPCLink.USER;
using Xunit;

namespace PcLink.Tests
{
    // Start the app: Program.Main on a fresh database opens MainForm on the add-user page.
    public class StartTests
    {
        [Fact]
        public void ProgramStartsOnAFreshDatabaseWithTheAddUserPage()
        {
            TestDb.Fresh();
            TestApp.Run(form =>
            {
                Control page = form.Controls.Find("panel1", false)[0].Controls.Cast<Control>().FirstOrDefault();
                Assert.True(page is U_User_Main && page.Controls.Cast<Control>().Any(c => c is U_AddNewUser), "shown: " + page?.GetType().Name);
            }, 60);
        }
    }
}
