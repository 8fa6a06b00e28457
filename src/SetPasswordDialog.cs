/*
 * Dialog that edits the device password and its enable flag. The caller reads Password and
 * PasswordEnabled after it closes, and DialogResult is set to OK only when the entered text is
 * exactly four digits.
 */
using System;
using System.Windows.Forms;

namespace Fireworks
{
    public partial class SetPasswordDialog : Form
    {
        public string Password;
        public bool PasswordEnabled;

        public SetPasswordDialog(bool LastPasswordEnabled, string LastPassword)
        {
            InitializeComponent();

            this.PasswordEnabled = false;
            this.Password = "0000";

            this.PasswordEnabled = LastPasswordEnabled;
            // Password starts as the passed value, so closing without OK leaves it unchanged.
            this.textPassword.Text = this.Password = LastPassword;

            if (PasswordEnabled)
            {
                // Setting Checked to true raises chkEnable_CheckedChanged, which writes the same
                // value back to PasswordEnabled.
                chkEnable.Checked = true;
            }
            else
            {
                chkEnable.Checked = false;
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckPassword();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex) 
            {
                // On a validation failure the reason is shown and the dialog stays open.
                MessageBox.Show(ex.Message, "Hoppá!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void CheckPassword()
        {
            
            // The text is trimmed first, so " 1234 " is accepted.
            string Pass = this.textPassword.Text.Trim();

            if ( Pass.Length != 4) 
            {
                throw new Exception("A jelszónak 4 karakterből kell állnia.");
            }

            try
            {
                // NumberStyles.None takes digits only, so a sign such as "+123" or "-123" is
                // rejected as not a number.
                int i = int.Parse(Pass, System.Globalization.NumberStyles.None);

                if ((i < 0) || (i > 9999))
                {
                    throw new Exception("A jelszó tartománya 0000 és 9999 közötti érték lehet.");
                }

                // The trimmed text is stored rather than the parsed number, so leading zeros
                // survive: "0042" parses to 42 but is kept as "0042".
                this.Password = Pass;
            }
            catch (FormatException)
            {
                throw new Exception("A jelszó csak számokat tartalmazhat.");
            }
            catch (ArgumentException)
            {
                throw new Exception("A jelszónak 4 karakterből kell állnia.");
            }

        }

        private void SetPasswordDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Tracks the box immediately, so PasswordEnabled changes even if the dialog is closed
            // without OK.
            this.PasswordEnabled = chkEnable.Checked;
        }


    }
}
