/*
 * Exercises SetPasswordDialog. A password typed and confirmed with the button closes the dialog
 * with OK and is exposed by Password. The private CheckPassword accepts only four digits and keeps
 * the initial password when it rejects an entry.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Fireworks.Tests
{
    [Collection("Windows")]
    public class SetPasswordDialogTests
    {
        [Fact]
        public void TypedPasswordClosesWithOk()
        {
            using (SetPasswordDialog Dialog = new SetPasswordDialog(false, "0000"))
            {
                Dialog.Show();
                Dialog.Controls.Find("textPassword", true)[0].Text = "4321";
                ((Button)Dialog.Controls.Find("btn", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, Dialog.DialogResult);
                Assert.Equal("4321", Dialog.Password);
            }
        }

        [Theory]
        [InlineData("+123", "A jelszó csak számokat tartalmazhat.")]
        [InlineData("12a4", "A jelszó csak számokat tartalmazhat.")]
        [InlineData("123", "A jelszónak 4 karakterből kell állnia.")]
        [InlineData("0042", null)]
        public void PasswordIsFourDigits(string Typed, string Message)
        {
            using (SetPasswordDialog Dialog = new SetPasswordDialog(false, "0000"))
            {
                Dialog.Controls.Find("textPassword", true)[0].Text = Typed;
                // CheckPassword is private, so it is found and called by reflection. Anything it
                // throws arrives wrapped in TargetInvocationException, and Record.Exception gives
                // null when nothing is thrown, so either the inner message or null is compared.
                MethodInfo CheckPassword = typeof(SetPasswordDialog).GetMethod("CheckPassword", BindingFlags.NonPublic | BindingFlags.Instance);
                TargetInvocationException Error = Record.Exception(() => CheckPassword.Invoke(Dialog, null)) as TargetInvocationException;
                Assert.Equal(Message, Error == null ? null : Error.InnerException.Message);
                // A rejected entry leaves the "0000" given to the constructor; an accepted one is
                // taken over as typed, leading zeros included.
                Assert.Equal(Message == null ? Typed : "0000", Dialog.Password);
            }
        }
    }
}
