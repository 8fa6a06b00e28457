/*
 * Shows the main window and checks that it becomes visible; the Windows collection keeps it from
 * running in parallel with the other tests in that collection.
 */
using Xunit;

namespace Fireworks.Tests
{
    [Collection("Windows")]
    public class MainFormTests
    {
        [Fact]
        public void MainWindowOpens()
        {
            using (MainForm Form = new MainForm())
            {
                Form.Show();
                Assert.True(Form.Visible);
            }
        }
    }
}
