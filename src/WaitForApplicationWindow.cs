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
                        // Process caches MainWindowHandle; Refresh drops the cache so that it is read anew.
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
