using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;

namespace SelteTia
{
    static class Program
    {
        private static string appGuid = "c0a76b5a-12ab-45c5-b9d9-d693faa6e7b9";

        // Mono does not share a named mutex between processes, so a running instance also holds
        // this loopback port, which a second instance cannot take.
        private static TcpListener instancePort = new TcpListener(IPAddress.Loopback, 52734);

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The Global\ prefix makes the mutex machine-wide, across sessions. It is held until
            // Application.Run returns and then released, so it is not left abandoned.
            using (Mutex mutex = new Mutex(false, @"Global\" + appGuid))
            {
                // A zero timeout tests without blocking, so a second instance shows the message
                // and exits.
                if (!mutex.WaitOne(0, false) || !HoldInstancePort())
                {
                    MessageBox.Show("Needles™ QuickBooks Integrator already running.");
                    return;
                }
                log4net.Config.BasicConfigurator.Configure();
                Application.Run(new frmSplash());
                mutex.ReleaseMutex();
            }
        }

        private static bool HoldInstancePort()
        {
            try
            {
                instancePort.Start();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
