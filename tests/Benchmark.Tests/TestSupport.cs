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

        /// <summary>
        /// Brings the control's tab to the front, as a user does before using it.
        /// </summary>
        public T Control<T>(string name) where T : Control
        {
            Control control = m_form.Controls.Find(name, true)[0];
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                TabPage page = parent as TabPage;
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }
            return (T)control;
        }

        public ToolStripItem Item(string name)
        {
            foreach (Control control in m_form.Controls)
            {
                ToolStrip toolStrip = control as ToolStrip;
                ToolStripItem item = (toolStrip != null) ? FindItem(toolStrip.Items, name) : null;
                if (item != null)
                {
                    return item;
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
                        DialogResult answer = answers[Math.Min(answerIndex++, answers.Length - 1)];
                        // A file dialog takes its file name when its own button accepts it.
                        if (answer == DialogResult.OK && dialog.AcceptButton != null)
                        {
                            dialog.AcceptButton.PerformClick();
                        }
                        else
                        {
                            dialog.DialogResult = answer;
                        }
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

        private static ToolStripItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                ToolStripItem found = (item.Name == name) ? item : (dropDownItem != null) ? FindItem(dropDownItem.DropDownItems, name) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void Dispose()
        {
            Answer(m_form.Close, DialogResult.No);
            m_form.Dispose();
        }

        private BenchmarkMainForm m_form;
    }

    /// <summary>
    /// Opens the main window once, as a start does, so that the game's folders and the built-in
    /// recording are there for the tests that use the program's classes without the window.
    /// </summary>
    public sealed class FirstStart
    {
        public FirstStart()
        {
            new MainWindow().Dispose();
        }
    }

    [CollectionDefinition("Started")]
    public class StartedCollection : ICollectionFixture<FirstStart>
    {
    }

    static class GameFiles
    {
        public static string GamerProfilePath
        {
            get { return Path.Combine(BenchmarkProject.GetDefaultPersonalLocation(), "GamerProfile.xml"); }
        }

        /// <summary>
        /// The folder of the last launch's report.
        /// </summary>
        public static string LatestResultFolder()
        {
            string[] folders = Directory.GetDirectories(BenchmarkProject.GetDefaultBenchmarkResultLocation());
            Array.Sort(folders);
            return folders[folders.Length - 1];
        }

        public static readonly string[] ms_playbackExtensions = { ".bsav", ".npl", ".ppl" };

        public static string WritePlayback(string name)
        {
            string basePath = Path.Combine(BenchmarkProject.GetDefaultPlaybackLocation(), name);
            foreach (string extension in ms_playbackExtensions)
            {
                File.WriteAllText(basePath + extension, string.Empty);
            }
            return basePath;
        }

        public static void DeletePlaybacks(params string[] basePaths)
        {
            foreach (string basePath in basePaths)
            {
                foreach (string extension in ms_playbackExtensions)
                {
                    File.Delete(basePath + extension);
                }
            }
            BenchmarkDemoHelper.RefreshDemos();
        }
    }
}
