using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PointOfSales;
using Xunit;

// The tests share one local database (pos.db) and the head office stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PosTests
{
    /// <summary>
    /// Billing on Form1 as a cashier does it: sign in through LoginForm on the sample outlet (the head office
    /// stand-in), then the buttons of the billing screen, found by name and clicked.
    /// </summary>
    public class BillingTests
    {
        /// <summary>Signs ravi in; <paramref name="local"/> is SQL run on the fresh local database first (extra settings).</summary>
        static Form1 Till(params string[] local)
        {
            // The till runs in the Indian culture (dates dd-MM-yyyy).
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-IN");
            // The screen loads its images from the startup folder, here the test host's.
            foreach (var image in Directory.GetFiles(Path.Combine(TestDb.RepoRoot, "002_PointOfSales", "images")))
                if (!File.Exists(Path.Combine(Application.StartupPath, Path.GetFileName(image))))
                    File.Copy(image, Path.Combine(Application.StartupPath, Path.GetFileName(image)));
            LoginForm login = SignInTests.OpenSignIn(local);
            Answer(() => SignInTests.SignIn(login, "ravi", "ravi123"));
            var till = (Form1)Application.OpenForms["Form1"];
            Application.DoEvents();
            return till;
        }

        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).First();

        static void Click(Form form, string name) => Answer(() => ((IButtonControl)Find<Control>(form, name)).PerformClick());

        /// <summary>Product buttons of a picked category and social categories answer MouseUp, not Click.</summary>
        static void Tap(Control button) => Answer(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));

        /// <summary>A field of the program's internal Class1 (shared state).</summary>
        static object Shared(string field) => typeof(Form1).Assembly.GetType("PointOfSales.Class1").GetField(field).GetValue(null);

        static Button Product(Form1 till, string name) => till.panel11.Controls.OfType<Button>().First(b => b.Text == name);

        /// <summary>A click on a cart cell: the +1 (0), price (2), quantity (3), remove (5) and -1 (6) columns.</summary>
        static void Cell(Form1 till, int row, int column)
        {
            till.Cartdataview.CurrentCell = till.Cartdataview.Rows[row].Cells[column];
            Answer(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(till.Cartdataview, new object[] { new DataGridViewCellEventArgs(column, row) }));
        }

        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Runs a step while a timer answers the modal windows it opens: <paramref name="dialog"/> gets the first
        /// chance; message boxes are noted in Messages and accepted.
        /// </summary>
        static void Answer(Action step, Func<Form, bool> dialog = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible) continue;
                    if (dialog != null && dialog(f)) continue;
                    Messages.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string ?? f.Text);
                    var ok = f.AcceptButton as Button ?? f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (ok != null) ok.PerformClick(); else f.Close();
                }
            };
            timer.Start();
            try { step(); Application.DoEvents(); }
            finally { timer.Stop(); }
        }

        /// <summary>Text of the PDF CUPS-PDF wrote into ~/PDF after <paramref name="since"/> that holds <paramref name="expected"/>.</summary>
        static string Printed(DateTime since, string expected)
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            for (int i = 0; i < 100; i++, Thread.Sleep(300))
                foreach (var pdf in Directory.Exists(dir) ? new DirectoryInfo(dir).GetFiles("*.pdf").Where(f => f.LastWriteTimeUtc >= since.AddSeconds(-1)) : new FileInfo[0])
                {
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf.FullName + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (text.Contains(expected)) return text;
                }
            return "";
        }

        [Fact]
        public void Explore()
        {
            var till = Till();
            try
            {
                File.WriteAllText("/tmp/h006/explore.txt", string.Join("\n", till.catdisplay.Controls.Cast<Control>().Select(c => c.Name + "=" + c.Text.Trim()))
                    + "\n--\n" + string.Join("\n", till.panel11.Controls.Cast<Control>().Select(c => c.Name + "=" + c.Text))
                    + "\n--\n" + string.Join("\n", till.Controls.Find("tableLayoutPanel1", true)[0].Controls.Cast<Control>().Select(c => c.Name + "=" + c.Enabled))
                    + "\n--\n" + string.Join("\n", till.Controls.Find("tableLayoutPanel4", true)[0].Controls.Cast<Control>().Select(c => c.Name + "=" + c.Enabled)));
                Click(till, "2");
                Tap(Product(till, "MARIE BISCUIT"));
                Tap(Product(till, "MARIE BISCUIT"));
                File.AppendAllText("/tmp/h006/explore.txt", "\n--cart\n" + string.Join("\n", till.Cartdataview.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));
                var since = DateTime.UtcNow;
                File.AppendAllText("/tmp/h006/explore.txt", "\nprinter=" + Shared("DefaultPrinter") + " print enabled=" + Find<Control>(till, "print_button").Enabled + " radios=" + string.Join(",", Find<Control>(till, "tableLayoutPanel4").Controls.OfType<RadioButton>().Select(r => r.Name + r.Checked)));
                Click(till, "print_button");
                File.AppendAllText("/tmp/h006/explore.txt", "\n--msgs\n" + string.Join("\n", Messages) + "\n" + TestDb.Scalar("select invoice_no||'|'||total_amount||'|'||mop from product_billdetail"));
                File.AppendAllText("/tmp/h006/explore.txt", "\n--pdf\n" + Printed(since, "MARIE"));
            }
            finally { till.Close(); }
        }
    }
}
