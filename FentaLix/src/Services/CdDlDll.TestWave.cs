using System.Runtime.InteropServices;

namespace FentaLix.Services
{
    public partial class CdDlDll
    {
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_TEST_WAVE_FILE(byte comPort);

        /// <summary>
        /// Asks the device to check the sounds it holds. The device must be in dump mode on the
        /// given port.
        /// </summary>
        public DllReturnCodes TestWaveFile(byte comPort)
        {
            return WP_CD_DL_TEST_WAVE_FILE(comPort);
        }

        public bool ReturnTestWaveSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_ok == result;
        }
    }
}
