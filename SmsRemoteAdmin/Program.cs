using System;
using System.Windows.Forms;

using SmsRemoteAdminEngine.Forms;
using SmsRemoteAdmin.Forms;
using System.Runtime.InteropServices;

namespace SmsRemoteAdmin
{
    static class Program
    {
        private const long ERROR_ALREADY_EXISTS = 183;

        [DllImport("coredll.dll", SetLastError = true)]
        extern public static int CreateMutex(IntPtr lpMutexAttributes, bool
        bInitialOwner, string lpName);


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // A named mutex is shared across processes, so a second launch opens the same object
            // instead of creating a new one.
            CreateMutex(IntPtr.Zero, true, "SmsRemoteControlMutex");
        
        
        // Win32 reports 183 when the named mutex already existed, meaning another instance is
        // running.
        if (Marshal.GetLastWin32Error() != ERROR_ALREADY_EXISTS)
        {
            //just pass your Form in the run method of Application
            Application.Run(new MainForm());

        }
        else
        {
            SmsRemoteAdminEngine.Engine.MessageBoxes.ShowInformation("Application already running.");
        }

        }
    }
}
