using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FentaLix
{
    /// <summary>
    /// Shows the wait cursor from construction until Dispose, so a using block covers the work
    /// inside it. Enabled is static, so nested instances share one state and the first Dispose
    /// clears it for all of them.
    /// </summary>
    public class HourGlass : IDisposable
    {
        // Get a handle to the foreground window.
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        // Send a message to a window.
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Enables hourglass (wait) cursor.
        /// </summary>
        public HourGlass()
        {
            Enabled = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether hourglass (wait) cursor is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public static bool Enabled
        {
            get { return Application.UseWaitCursor; }
            set
            {
                // Skip setting an unchanged value so no redundant cursor message is sent to the
                // window.
                if (value == Application.UseWaitCursor) return;

                Application.UseWaitCursor = value;
                // Setting UseWaitCursor alone may not change the cursor until the mouse moves.
                // Sending WM_SETCURSOR (0x20) with hit-test 1 (client area) to the foreground
                // window makes it refresh the cursor at once.
                var f = GetForegroundWindow();
                SendMessage(f, 0x20, f, (IntPtr)1);
            }
        }

        /// <summary>
        /// Disables hourglass cursor.
        /// </summary>
        public void Dispose()
        {
            Enabled = false;
        }
    }
}
