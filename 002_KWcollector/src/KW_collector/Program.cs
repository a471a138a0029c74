/*
 * Application entry point: runs a license check and shows an error when it fails. When it passes,
 * the code makes sure no other process with the same name is running and then runs the
 * Kw_collector form. Any exception is reported in a message box with its message and stack trace,
 * and Application.Exit is called on every path.
 */
using LicenseNORLARA;
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace KW_collector
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {

            try
            {
                var key = "KW_collector";
                var guid = "00000000-0000-0000-0000-000000000000";
                var helper = new LicenseChecker();
                var result = helper.checkLicense(key, guid, "");
                if (result)
                {
                    // The list includes the current process, so a count above one means another
                    // instance with this name is already running.
                    if (Process.GetProcesses().Select(x => x.ProcessName).Where(x => x == Process.GetCurrentProcess().ProcessName).ToList().Count > 1)
                    {
                        MessageBox.Show("Uruchomiono już maksymalną ilość instancji aplikacji", "Aplikacja już działa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Application.Exit();
                    }
                    else
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        // Blocks until the main form is closed.
                        Application.Run(new Kw_collector());
                    }
                } else
                {
                    MessageBox.Show("Nieznany błąd licencji", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }


            }
            catch (Exception ex)
            {
                // The stack trace is shown to the user along with the message.
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd krytyczny.\n" +
                    "Sprubój za chwilę, jeżeli błąd bedzie się powtarzał \n" +
                    "sprawdź dostępność strony ekw i sprubój ponownie\n" +
                    ex.Message + "\n" + ex.StackTrace, "Błąd", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, after the form closes, after a rejection or after an error.
                Application.Exit();
            }
        }
    }
}
