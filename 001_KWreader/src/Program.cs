/*
 * Starts the program only when a license check passes and no other process with the same name is
 * running, then runs MainForm on the STA thread with the checker passed in. Same-name processes
 * are listed and printed to the console before the check, then counted again after it. The running
 * process is itself in that list, so a count above one means another copy is up. Any exception
 * along the way ends in a message box rather than an unhandled crash.
 */
using LicenseNORLARA;
using System;
using System.Linq;
using System.Windows.Forms;

namespace KW_reader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            { // Sprawdzenie czy w firmie jest wykupiona usluga EWID
                string nazwaProgramu = "KW_reader";
                string guid = "00000000-0000-0000-0000-000000000000";

                var localByName = System.Diagnostics.Process.GetProcesses()
    .Select(x => x.ProcessName)
    .Where(x => x == System.Diagnostics.Process.GetCurrentProcess().ProcessName)
    .ToList();

                foreach (var item in localByName)
                {
                    Console.WriteLine(item);

                }



                LicenseChecker licenseChecker = new LicenseChecker();
                // checkLicense gets the program name, the id above and an empty string; a false
                // result ends Main without showing any form.
                if (licenseChecker.checkLicense(nazwaProgramu, guid, ""))
                {
                    localByName = System.Diagnostics.Process.GetProcesses()
    .Select(x => x.ProcessName)
    .Where(x => x == System.Diagnostics.Process.GetCurrentProcess().ProcessName)
    .ToList();

                    if (localByName.Count <= 1)
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        Application.Run(new MainForm(licenseChecker));
                    }
                    else
                    {
                        MessageBox.Show("Uruchomiono już instancję aplikacji", "Aplikacja już działa",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // No message loop has started at this point, so Main simply returns after
                        // this.
                        Application.Exit();
                    }

                }
                else // Fartko do domciu
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Pojawił się nieznany błąd: \n" + ex.Message, "Nieznany błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
