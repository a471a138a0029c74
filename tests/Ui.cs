using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KW_reader;
using LicenseNORLARA;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace KW.Tests
{
    /// <summary>
    /// Runs the program's code on a UI thread as the program joins it, and answers every window it
    /// opens meanwhile, since nobody clicks under Xvfb.
    /// </summary>
    static class Ui
    {
        public static readonly string Data = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath), "data");
        public static readonly string Ksiegi = Path.Combine(Data, "ksiegi");

        /// <summary>Titles and texts of the windows answered during the last Run.</summary>
        public static readonly List<string> Seen = new List<string>();

        /// <summary>
        /// A window with an accept button has it pressed when accept (run on the window's thread,
        /// where it may also fill the window in) says so for it; every other
        /// window is closed (a message box answers OK or Cancel, a file dialog Cancel).
        /// </summary>
        public static void Run(Action body, Func<Form, bool> accept = null)
        {
            Exception error = null;
            var done = new ManualResetEvent(false);
            lock (Seen) Seen.Clear();
            UiThread.BeginInvoke((Action)(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }));
            var answered = new HashSet<Form>();
            var seen = new Dictionary<Form, DateTime>();
            while (!done.WaitOne(100))
            {
                Form[] open;
                try { open = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                // A window is answered once it has settled for a moment.
                foreach (var f in open.Where(f => !(f is MainForm) && f != UiThread && f.Visible && f.IsHandleCreated && !answered.Contains(f)))
                {
                    if (!seen.ContainsKey(f)) seen[f] = DateTime.Now;
                    if (DateTime.Now - seen[f] < TimeSpan.FromMilliseconds(200)) continue;
                    answered.Add(f);
                    try
                    {
                        f.BeginInvoke((Action)(() =>
                        {
                            var press = accept != null && accept(f) && f.AcceptButton != null;
                            var text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
                            lock (Seen) Seen.Add(f.Text + ": " + (text ?? string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))));
                            if (press) f.AcceptButton.PerformClick(); else f.Close();
                        }));
                    }
                    catch (InvalidOperationException) { answered.Remove(f); }
                }
            }
            if (error != null) throw new Exception(error.Message + "\nWindows: " + string.Join(" | ", Seen), error);
        }

        /// <summary>
        /// One UI thread for every test, living as long as the run, as the program's own does.
        /// </summary>
        static readonly Form UiThread = StartUiThread();

        static Form StartUiThread()
        {
            Form marshal = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                marshal = new Form();
                _ = marshal.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return marshal;
        }

        /// <summary>
        /// A fresh working directory: the program reads and writes its lists, logs and settings there.
        /// </summary>
        public static string NewWorkDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "kw-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Data, "..", "zalacznik.csv"), Path.Combine(dir, "zalacznik.csv"));
            Environment.CurrentDirectory = dir;
            return dir;
        }

        /// <summary>
        /// The main window as Program.Main makes it, behind the licence check (which refuses here).
        /// </summary>
        public static MainForm NewMainForm()
        {
            var checker = new LicenseChecker();
            checker.checkLicense("KW_reader", "00000000-0000-0000-0000-000000000000", "");
            return new MainForm(checker);
        }

        public static MainForm LoadedMainForm(string folder = null)
        {
            var form = NewMainForm();
            Get<TextBox>(form, "InputTxtBoxMainPath").Text = folder ?? Ksiegi;
            Call(form, "InputBtnRun_Click", null, EventArgs.Empty);
            return form;
        }

        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Every non-empty cell text of the first sheet, a line a row joined with ";".</summary>
        public static List<string> Sheet(string path)
        {
            var sheet = NPOI.SS.UserModel.WorkbookFactory.Create(path).GetSheetAt(0);
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                .Select(r => string.Join(";", r.Cells.Select(c => c.ToString()))).ToList();
        }

        /// <summary>Writes an .xls of one sheet at path, a row a line; a null line or cell stays empty.</summary>
        public static string WriteSheet(string path, IEnumerable<string[]> rows)
        {
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = book.CreateSheet();
            foreach (var (cells, i) in rows.Select((r, i) => (r, i)).Where(x => x.r != null))
            {
                var row = sheet.CreateRow(i);
                for (int j = 0; j < cells.Length; j++) if (cells[j] != null) row.CreateCell(j).SetCellValue(cells[j]);
            }
            using (var f = File.Create(path)) book.Write(f);
            return path;
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
