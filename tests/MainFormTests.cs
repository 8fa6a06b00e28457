using Xunit;

namespace Fireworks.Tests
{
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
