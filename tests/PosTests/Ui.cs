using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PosTests
{
    /// <summary>Answers the modal windows a job opens (preview closed, print and message boxes accepted) and reads printed PDFs back.</summary>
    static class Ui
    {
        public static readonly List<string> Messages = new List<string>();

        /// <summary>The test's own dialogs (cashier pad, customer details): answered first, true when handled.</summary>
        public static Func<Form, bool> Dialogs = f => false;

        public static void Click(Form form, string name) => Answer(() => ((IButtonControl)form.Controls.Find(name, true).First()).PerformClick());

        /// <summary>
        /// Runs a step while a timer answers the modal windows it opens: Dialogs gets the first chance, print previews
        /// are closed, message boxes are noted in Messages and accepted.
        /// </summary>
        public static void Answer(Action step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || Dialogs(f)) continue;
                    if (f is PrintPreviewDialog) f.Close();
                    else
                    {
                        Messages.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string ?? f.Text);
                        var ok = f.AcceptButton as Button ?? f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        if (ok != null) ok.PerformClick(); else f.Close();
                    }
                }
            };
            timer.Start();
            try { step(); Application.DoEvents(); }
            finally { timer.Stop(); }
        }

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Pick(Form form, string combo, string item)
        {
            var c = Find<ComboBox>(form, combo);
            c.SelectedIndex = c.Items.IndexOf(item);
            Application.DoEvents();
        }

        /// <summary>Text (laid out) of the PDF, written by CUPS-PDF into ~/PDF after <paramref name="since"/> (UTC), that holds <paramref name="expected"/> ("" if none comes).</summary>
        public static string PrintedSince(DateTime since, string expected)
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            for (int i = 0; i < 100; i++)
            {
                foreach (var pdf in Directory.Exists(dir) ? new DirectoryInfo(dir).GetFiles("*.pdf").Where(f => f.LastWriteTimeUtc >= since) : new FileInfo[0])
                {
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf.FullName + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (text.Contains(expected)) return text;
                }
                Thread.Sleep(300);
            }
            return "";
        }
    }
}
