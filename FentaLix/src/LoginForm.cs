using System.Windows.Forms;

namespace FentaLix
{
    /// <summary>
    /// Asks for the user name and password of the subscription. DialogResult is OK only when the
    /// OK button closes it.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        public string Username
        {
            get { return txtUsername.Text; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }
    }
}
