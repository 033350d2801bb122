/*
 * Login dialog: it checks a typed user id and password against that user's encrypted certification
 * file. On a match it sets the public fields to the verified id and name and closes with OK.
 */
namespace MetadataEditor
{
    using System;
    using System.Windows.Forms;

    public partial class FormLogin : Form
    {
        public bool UserVerified = false;
        public string UserID = "";
        public string UserName = "";

        public FormLogin()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The typed user id names the certification file in User_Verify; the user is verified
        /// when its decrypted userid and password equal what was typed.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var userid = this.textBoxUserID.Text.Trim();
            try
            {
                // A missing file, bad XML or a field that fails to decrypt all fall into the empty
                // catch and get the same message as a wrong password.
                var cert = new UserCertification().Load(Application.StartupPath + "\\User_Verify\\" + userid + ".xml").Decrypt();
                if (cert.userid == userid && cert.password == this.textBoxPassword.Text)
                {
                    this.UserVerified = true;
                    this.UserID = cert.userid;
                    this.UserName = cert.username;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
            }
            catch
            {
            }

            MessageBox.Show("使用者帳號或密碼錯誤!");
            // Only the password is cleared; the user id stays for another try.
            this.textBoxPassword.Text = "";
            this.textBoxPassword.Focus();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
