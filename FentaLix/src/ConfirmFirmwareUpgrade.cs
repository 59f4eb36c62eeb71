using System.Windows.Forms;

namespace FentaLix
{
    /// <summary>
    /// Asks the user to confirm a firmware upgrade of an AG3 device. DialogResult is OK only when
    /// the OK button closes it.
    /// </summary>
    public partial class ConfirmFirmwareUpgrade : Form
    {
        public ConfirmFirmwareUpgrade()
        {
            InitializeComponent();
        }
    }
}
