using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PosTests
{
    /// <summary>Answers the modal windows a job opens (preview closed, print and message boxes accepted) and reads printed PDFs back.</summary>
    static class Ui
    {
        public static readonly List<string> Messages = new List<string>();

        public static void Click(Form form, string name)
        {
            var timer = Answering(form);
            try { ((Button)form.Controls.Find(name, true).Single()).PerformClick(); }
            finally { timer.Stop(); }
        }

        /// <summary>Starts answering the modal windows opened over <paramref name="form"/>; stop the timer it returns.</summary>
        public static System.Windows.Forms.Timer Answering(Form form)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == form || !f.Modal) continue;
                    if (f is PrintPreviewDialog) f.Close();
                    else
                    {
                        Messages.Add(f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as string ?? f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).Select(c => c.Text)));
                        var ok = f.AcceptButton as Button ?? f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        if (ok != null) ok.PerformClick(); else f.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Pick(Form form, string combo, string item)
        {
            var c = Find<ComboBox>(form, combo);
            c.SelectedIndex = c.Items.IndexOf(item);
            Application.DoEvents();
        }

        /// <summary>Text of the PDF, written by CUPS-PDF into ~/PDF after <paramref name="since"/>, that holds <paramref name="expected"/> ("" if none comes).</summary>
        public static string PrintedSince(DateTime since, string expected)
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            for (int i = 0; i < 100; i++)
            {
                foreach (var pdf in Directory.Exists(dir) ? new DirectoryInfo(dir).GetFiles("*.pdf").Where(f => f.LastWriteTimeUtc >= since) : new FileInfo[0])
                {
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf.FullName + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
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
