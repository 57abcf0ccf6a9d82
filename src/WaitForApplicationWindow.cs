using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace WwiseSetupUX
{
    public static class WaitForApplicationWindow
    {
        /// <summary>
        /// Starts each program in turn, waits until it shows its main window or has exited, closes
        /// that window, and goes on to the next.
        /// </summary>
        public static void WaitFor(IEnumerable<string> files)
        {
            foreach (string file in files)
            {
                using (Process process = Process.Start(file))
                {
                    while (!process.WaitForExit(100))
                    {
                        // MainWindowHandle is read once and cached, so it is read anew each time.
                        process.Refresh();
                        if (IntPtr.Zero != process.MainWindowHandle)
                        {
                            process.CloseMainWindow();
                            break;
                        }
                    }
                }
            }
        }
    }
}
