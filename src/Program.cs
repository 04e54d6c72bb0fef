/*
 * Shows a modal information box with the given message, while a background thread counts down in
 * its title bar and ends the whole process when the count runs out or the user presses OK.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace InstallAutoShowMsg
{
    class Program
    {
        /// <summary>
        /// The class name "#32770" passed to FindWindow below is the standard dialog window class,
        /// which MessageBox windows use.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool SetWindowText(IntPtr hWnd, string lpString);

        static void Main(string[] args)
        {
            // A missing or non-numeric first argument throws here; a value of 0 or less skips the
            // loop, so the thread exits the process almost at once.
            int timeoutSeconds = int.Parse(args[0]);
            string message = args[1];
            string baseTitle = "BRIVERIA Notice";

            // Thread to update title
            Thread timerThread = new Thread(() =>
            {
                IntPtr hWnd = IntPtr.Zero;

                // Counts down from timeoutSeconds - 1 to 0 with a one-second sleep before each step,
                // so 5 shows 4s through 0s and exits after about 5 seconds.
                for (int i = timeoutSeconds - 1; i >= 0; i--)
                {
                    Thread.Sleep(1000);
                    // The handle is kept once found, because after the first rename the title no
                    // longer equals baseTitle and a new lookup would fail.
                    if (hWnd == IntPtr.Zero)
                        hWnd = FindWindow("#32770", baseTitle);
                    if (hWnd != IntPtr.Zero)
                    {
                        string newTitle = baseTitle + $" - Auto close in {i}s";
                        SetWindowText(hWnd, newTitle);
                    }
                }
                // Ending the process from this thread also closes the still-open message box.
                Environment.Exit(0); // auto close
            });

            timerThread.Start();

            // The call blocks until OK is pressed, and the Exit after it is needed because the
            // timer thread is a foreground thread and would otherwise keep the process alive.
            MessageBox.Show(message,
                baseTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);

            Environment.Exit(0);
        }
    }
}
