using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The tests share the game's folders, the static detection and the game stand-in, so they run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Benchmark.Tests
{
    /// <summary>
    /// Shows the main window as Main creates it, finds its controls by name, and answers the
    /// dialogs that the window opens while an action runs.
    /// </summary>
    sealed class MainWindow : IDisposable
    {
        public MainWindow()
        {
            // The game stand-in is started from the current folder, as the program is.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            m_form = new BenchmarkMainForm();
            m_form.Show();
            Application.DoEvents();
        }

        public BenchmarkMainForm Form
        {
            get { return m_form; }
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)m_form.Controls.Find(name, true)[0];
        }

        public ToolStripItem Item(string name)
        {
            foreach (Control control in m_form.Controls)
            {
                ToolStrip toolStrip = control as ToolStrip;
                if (toolStrip != null && toolStrip.Items.Find(name, true).Length > 0)
                {
                    return toolStrip.Items.Find(name, true)[0];
                }
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// Runs the action, answering each dialog it opens with the next of the answers (the last
        /// one repeats); returns the dialogs' captions and labels.
        /// </summary>
        public string Answer(Action action, params DialogResult[] answers)
        {
            string seen = string.Empty;
            int answerIndex = 0;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                {
                    if (dialog != m_form && dialog.Modal)
                    {
                        seen += dialog.Text + "|";
                        foreach (Control control in dialog.Controls)
                        {
                            seen += (control is Label) ? control.Text + "|" : string.Empty;
                        }
                        dialog.DialogResult = answers[Math.Min(answerIndex++, answers.Length - 1)];
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }

        public void Dispose()
        {
            Answer(m_form.Close, DialogResult.No);
            m_form.Dispose();
        }

        private BenchmarkMainForm m_form;
    }

    static class GameFiles
    {
        public static string GamerProfilePath
        {
            get { return Path.Combine(BenchmarkProject.GetDefaultPersonalLocation(), "GamerProfile.xml"); }
        }

        public static string WritePlayback(string name)
        {
            string basePath = Path.Combine(BenchmarkProject.GetDefaultPlaybackLocation(), name);
            foreach (string extension in new string[] { ".bsav", ".npl", ".ppl" })
            {
                File.WriteAllText(basePath + extension, string.Empty);
            }
            return basePath;
        }
    }
}
