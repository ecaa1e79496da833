/*
 * Keeps one copy running. The first launch takes the named mutex "PointOfSales" and runs the login
 * form. A later launch finds the other process with the same name and brings its main window
 * forward. Any exception sets Class1.IsConnected to 0 and shows a fixed-size dialog with an error
 * image.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PointOfSales
{
    internal static partial class Program
    {
        private const int SW_RESTORE = 9;

        [STAThread]
        private static void Main()
        {
            var mutex = new Mutex(false, "PointOfSales");
            try
            {
                // A timeout of 0 tests the mutex without blocking, so a second launch gets false
                // at once.
                if (mutex.WaitOne(0, false))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new LoginForm());
                    // Keeps the mutex reachable until the login form closes, so garbage collection
                    // cannot release it early.
                    GC.KeepAlive(mutex);
                }
                else
                {
                    var me = Process.GetCurrentProcess();
                    // Finds the first same-named process other than this one; if none exists, the
                    // launch just exits.
                    var current = Array.Find(Process.GetProcessesByName(me.ProcessName), p => p.Id != me.Id);
                    if (current == null) return;
                    var h = current.MainWindowHandle;
                    // A minimized window is restored first, because bringing it to the foreground
                    // alone would leave it minimized.
                    if (IsIconic(h)) ShowWindow(h, SW_RESTORE);
                    SetForegroundWindow(h);
                }
            }
            catch (Exception ee)
            {
                Class1.IsConnected = 0;
                var error_dialog = new Form();
                var pb1 = new PictureBox();
                pb1.Location = new Point(0, 0);
                pb1.Size = new Size(297, 158);
                pb1.Image = Image.FromFile(Application.StartupPath + @"/network_error.PNG");
                pb1.Visible = true;
                error_dialog.Controls.Add(pb1);
                error_dialog.StartPosition = FormStartPosition.CenterScreen;
                error_dialog.MinimizeBox = false;
                error_dialog.MaximizeBox = false;
                error_dialog.ClientSize = new Size(297, 158);
                error_dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                error_dialog.ShowDialog();
            }
        }
    }
}
